namespace BeatThemAll.MetaGame
{
    /// <summary>
    /// Screen kinds the GUI components tell apart.
    /// </summary>
    public class TabMenuScreen : MenuScreen
    {
        public GuiNodeInstance[] offscreenMenuEntriesInstances = new GuiNodeInstance[0];
    }

    public class CharacterSelectionScreen : MenuScreen
    {
        public PlayerBase editingPlayer;
    }

    public abstract class SaveSlotBase : MenuScreen
    {
    }

    /// <summary>
    /// The screen of a versus fight.
    /// </summary>
    public class FightingGame : GameScreen
    {
    }
}
