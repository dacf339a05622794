/*
 * Holds one player's menu and control-option state as public fields, each carrying a numeric Tag.
 * menuEvent holds the pending menu event until execute_events or clear_events puts it back to
 * none.
 */
using System.Runtime.CompilerServices;
using CommonLib;

namespace BeatThemAll.MetaGame {
public sealed class PlayerUserData
{
	[Tag(1, null, true)]
	public MenuEventEnum menuEvent = MenuEventEnum.none;
	[Tag(2, null, true)]
	public bool ctrlOptionLegacyMode;
	[Tag(3, null, true)]
	public bool ctrlOptionBackAttackWithBackX;
	[Tag(4, null, true)]
	public bool ctrlOptionBackAttackWithJumpX;
	[Tag(5, null, true)]
	public bool ctrlOptionStarMoveWithPickupSpecial;
	/// <summary>
	/// Tag numbers don't follow declaration order: tag 8 sits between tags 5 and 6.
	/// </summary>
	[Tag(8, null, true)]
	public bool ctrlOptionStarMoveButtonActive;
	public enum MenuEventEnum {
		none,select,cancel,
		paletteUp,paletteDown,paletteReset,paletteValidate
	};
	[Tag(6, null, true)]
	public int menuIdFinished = -1;
	[Tag(7, null, true)]
	public int menuEntryId = -1;

	[Tag(9, null, true)]
	public int moveEntryId = -1;
	[Tag(10, null, true)]
	public bool alternativeBlitz = false;
	[Tag(11, null, true)]
	public bool alternativeNeutralSpecial = false;
	[Tag(12, null, true)]
	public bool alternativeForwardSpecial = false;
	[Tag(13, null, true)]
	public bool alternativeAirSpecial = false;
	[Tag(14, null, true)]
	public bool alternativeStarMove = false;

	/// <summary>
	/// No field in the class takes tag 15.
	/// </summary>
	[Tag(16, null, true)]
	public int altMovesProgressionForCurrentCharacter = 0;

	/// <summary>
	/// Ends in clear_events, so after either call menuEvent is none until something sets a new
	/// event.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void execute_events(int a) {
		clear_events();
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void clear_events() {
		menuEvent = PlayerUserData.MenuEventEnum.none;
	}
}

}
