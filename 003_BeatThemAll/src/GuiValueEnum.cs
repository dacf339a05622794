/*
 * Turns a GUI value id into an integer taken from gui_context, so a component can show the number
 * or test it as nonzero. Flags come back as 1 or 0 and fractional fields lose their fraction, so
 * every value fits the same int-based display and test.
 */
namespace BeatThemAll
{
    /// <summary>
    /// The live values GUI components show or test (a test holds when the value is not 0).
    /// </summary>
    public enum GuiValueEnum
    {
        /// <summary>
        /// none has no case in get and falls to the default, so it always reads 0 and a test on it
        /// never holds.
        /// </summary>
        none,
        playerId,
        menuEntryId,
        onlinePlayerCount,
        isOnline,
        isCreatingLobby,
        isJoinScreenPath,
        isLoadingWaitingForOtherPlayers,
        helpShiftWasOpened,
        leaderboardEntryScore,
        barAmount,
        barMax,
        tweenedCursor,
    }

    public static class GuiValues
    {
        /// <summary>
        /// Reads the value from the GUI context of the calling thread.
        /// </summary>
        public static int get(GuiValueEnum value)
        {
            switch (value)
            {
                case GuiValueEnum.playerId: return gui_context.playerId;
                case GuiValueEnum.menuEntryId: return gui_context.menuEntryId;
                case GuiValueEnum.onlinePlayerCount: return gui_context.onlinePlayerCount;
                // isOnline has no field of its own and is derived from the player count: a count
                // of 3 gives 1, while a count of 0 or below gives 0.
                case GuiValueEnum.isOnline: return gui_context.onlinePlayerCount > 0 ? 1 : 0;
                case GuiValueEnum.isCreatingLobby: return gui_context.isCreatingLobby ? 1 : 0;
                case GuiValueEnum.isJoinScreenPath: return gui_context.isJoinScreenPath ? 1 : 0;
                case GuiValueEnum.isLoadingWaitingForOtherPlayers: return gui_context.isLoadingWaitingForOtherPlayers ? 1 : 0;
                case GuiValueEnum.helpShiftWasOpened: return gui_context.helpShiftWasOpened ? 1 : 0;
                case GuiValueEnum.leaderboardEntryScore: return gui_context.leaderboardEntryScore;
                // The cast drops the fraction, so a bar amount of 2.7 reads as 2.
                case GuiValueEnum.barAmount: return (int)gui_context.barAmount;
                case GuiValueEnum.barMax: return (int)gui_context.barMax;
                case GuiValueEnum.tweenedCursor: return (int)gui_context.tweenedCursor;
                // none, and any enum value without a case above, reads 0.
                default: return 0;
            }
        }
    }
}
