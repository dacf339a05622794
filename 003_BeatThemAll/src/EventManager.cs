using System.Collections.Generic;

namespace BeatThemAll
{
	/// <summary>
	/// Event handlers registered by an instance, so they can all be dropped when it goes away.
	/// </summary>
	public static class EventManager
	{
		static readonly Dictionary<object, List<System.Delegate>> handlersByInstance = new Dictionary<object, List<System.Delegate>>();

		public static void unregister_all_on_instance(object instance)
		{
			handlersByInstance.Remove(instance);
		}
	}
}
