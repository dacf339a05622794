using CommonLib;

namespace BeatThemAll.MetaGame
{
    /// <summary>
    /// The meta-game state the host shares with its clients: which menu is up, and the game mode.
    /// </summary>
    [ProtoRoot]
    public sealed class MetaGameGlobalState
    {
        public abstract class Menu
        {
            [Tag(1)] public sealed class Loading : Menu { }
            [Tag(2)] public sealed class CharacterSelection : Menu { [Tag(1)] public int helpId; }
            [Tag(3)] public sealed class Cutscene : Menu { [Tag(1)] public int cutsceneId; }
            [Tag(4)] public sealed class MainMenu : Menu { [Tag(1)] public int screenId; }
            [Tag(5)] public sealed class StageSummary : Menu { }
            [Tag(6)] public sealed class Video : Menu { [Tag(1)] public int videoId; }
            [Tag(7)] public sealed class Credits : Menu { }
            [Tag(8)] public sealed class SurvivalResult : Menu { }
        }

        [Tag(1)] public Menu menu;
        [Tag(2)] public GameMode gameMode;
        [Tag(3)] public int frame;
    }
}
