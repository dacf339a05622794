using System.Collections.Generic;

namespace BeatThemAll
{
	/// <summary>
	/// Event handlers registered by an instance, so they can all be dropped when it goes away.
	/// </summary>
	public static class EventManager
	{
		static readonly Dictionary<object, List<System.Delegate>> handlersByInstance = new Dictionary<object, List<System.Delegate>>();

		public static void register(object instance, System.Delegate handler)
		{
			if (!handlersByInstance.TryGetValue(instance, out var handlers))
				handlersByInstance.Add(instance, handlers = new List<System.Delegate>());
			handlers.Add(handler);
		}

		public static void unregister_all_on_instance(object instance)
		{
			handlersByInstance.Remove(instance);
		}
	}
}
