using BeatThemAll.MetaGame;

namespace BeatThemAll {
    public static class Program {
        public static void Main(string[] args) {
            using (var game = new BeatThemAllGame()) {
                game.Run();
            }
        }
    }
}
