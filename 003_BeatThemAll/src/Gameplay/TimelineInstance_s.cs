/*
 * Bundles a timeline's running state as tagged fields: elapsed time, an active flag, a loop count
 * and an input string.
 */
using CommonLib;
using System.Runtime.CompilerServices;

namespace BeatThemAll.Gameplay;

public struct TimelineInstance_s
{
	[Tag(1)]
	public int time;

	[Tag(2)]
	public bool active;

	[Tag(3)]
	public int loopCount;

	[Tag(7)]
	public string Input;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void reset()
	{
	}
}
