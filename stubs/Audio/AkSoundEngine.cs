// Stand-in for the Wwise sound engine (AkSoundEngine), the audio middleware the game posts its
// sound events and states to. Nothing is played: events and states are kept in memory.
using System.Collections.Generic;

public static class AkSoundEngine
{
	public static readonly List<string> postedEvents = new List<string>();
	public static readonly Dictionary<string, string> states = new Dictionary<string, string>();

	/// <summary>
	/// Returns a playing id, never 0 (AK_INVALID_PLAYING_ID).
	/// </summary>
	public static uint PostEvent(string eventName, ulong gameObjectId)
	{
		postedEvents.Add(eventName);
		return (uint)postedEvents.Count;
	}

	public static void SetState(string stateGroup, string state)
	{
		states[stateGroup] = state;
	}
}
