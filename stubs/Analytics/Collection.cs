// Stand-in for the analytics SDK the game sends its events to (artwork displayed, campaign
// finished, special character unlocked, stage results to share). Nothing leaves the machine: sent
// events are kept in memory.
using System.Collections.Generic;

public static class Collection
{
	public sealed class Event
	{
		public readonly List<object> sentList = new List<object>();

		public void onSend(object payload, int flags)
		{
			sentList.Add(payload);
		}
	}

	public sealed class ArtworkDisplay
	{
		public int collectibleId;
	}

	public static class public_artwork_display
	{
		public static readonly ArtworkDisplay instance = new ArtworkDisplay();

		public static ArtworkDisplay con() => instance;
	}

	public sealed class Achievement1
	{
		public int characterID;
		public byte adamJumps;

		public static Achievement1 con() => new Achievement1();
	}

	public static class stageResultToShare
	{
		public static string[] characterIds = { "pc1", "pc2", "pc3", "pc4", "pc5", "kno" };

		public static string[] character_id_array() => characterIds;
	}

	public sealed class Events
	{
		public readonly Event artworkDisplayEvent = new Event();
		public readonly Event achievement1Event = new Event();
		public readonly Event specialRooEvent = new Event();
	}

	public static readonly Events static_instance = new Events();
}
