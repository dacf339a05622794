using BeatThemAll.MetaGame;

namespace BeatThemAll {
    public static class Program {
        public static void Main(string[] args) {
            // An optional screen name (a ScreenEnum, ArtworkViewerScreen or WaitForHostInMenusScreen)
            // opens that screen over the title.
            if (args.Length > 0)
                program.startScreen = args[0];
            using (var game = new BeatThemAllGame()) {
                game.Run();
            }
        }
    }
}
