using CommonLib;
using CommonLib.Curve;

namespace BeatThemAll.MetaGame
{
    /// <summary>
    /// The screen is the manager of its GUI: the components read the players, the menu selection
    /// and the live values through it (set gui_context.gameScreen to the screen).
    /// </summary>
    public partial class GameScreen : IGuiManager
    {
        public PlayerBase[] players = new PlayerBase[4];
        public int currentPlayerIndex;
        public Color_s[] playerColorArray = { Color_s.red, Color_s.skyBlue, Color_s.green, Color_s.White };
        public StruggleProgressionManager struggleProgressionManager { get; set; } = new StruggleProgressionManager();

        public bool play_animations { get; set; } = true;
        public CurveKeyResolver curveKeyResolver => CurveKeyResolver.Default;
        public object storageManager => null;

        /// <summary>
        /// A negative id asks about the menu entry of the GUI context.
        /// </summary>
        public virtual bool menuEntryIsActive(int menuEntryId)
        {
            var id = menuEntryId < 0 ? gui_context.menuEntryId : menuEntryId;
            return this is MenuScreen menu && menu.currentMenuEntryId == id;
        }

        public PlayerBase getCurrentPlayer() => getPlayer(currentPlayerIndex);

        public PlayerBase getPlayer(int playerId) => playerId >= 0 && playerId < players.Length ? players[playerId] : null;

        public Color_s getPlayerColor(int playerId) => playerColorArray[playerId % playerColorArray.Length];

        /// <summary>
        /// Progress of a challenge from -1 (lost) to 1 (won); 0 when none is running.
        /// </summary>
        public virtual float getChallengeProgress(int challengeId) => 0f;

        public virtual int get_value(GuiValueEnum value) => GuiValues.get(value);
    }
}
