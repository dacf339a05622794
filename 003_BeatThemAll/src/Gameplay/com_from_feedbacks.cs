/*
 * Exposes play_quake, a static entry point that takes a Fix value and a flag.
 */
using System.Runtime.CompilerServices;
using CommonLib;

namespace BeatThemAll.Gameplay;

public static class com_from_feedbacks
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void play_quake(Fix a, bool b)
	{
	}
}
