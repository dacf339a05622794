/*
 * Checks that program startup signs in the iOS services and that a few calls to program.update
 * raise EOSManager.OnConnected exactly once. It also checks that setting an achievement for a
 * player reports one more GKAchievement.
 */
using BeatThemAll.MetaGame;
using GameKit;
using Xunit;

namespace BeatThemAll.Tests
{
    [Collection("game state")]
    public class WiringTests
    {
        [Fact]
        public void StartupBootsThePlatformServices_AndEachUpdateRunsTheEosCallbacks()
        {
            int connected = 0;
            System.Action<string> onConnected = id => connected++;
            // The handler only counts calls; the finally block detaches it so later tests do not
            // keep incrementing this counter.
            EOSManager.OnConnected += onConnected;
            try
            {
                program.static_init();
                program.initialize();
                Assert.True(iOSServices.IsSignedIn);
                // Runs at most six updates and stops as soon as a connection has been seen.
                for (int i = 0; i < 6 && connected == 0; i++)
                    program.update();
                Assert.Equal(1, connected);
            }
            finally
            {
                EOSManager.OnConnected -= onConnected;
            }
        }

        [Fact]
        public void AchievementForAPlayerIsUnlockedOnGameCenter()
        {
            iOSServices.Init();
            // Compared against the value before the call because ReportedCount is static and other
            // tests may already have raised it.
            var before = GKAchievement.ReportedCount;
            program.set_achievement_for_player("wiring_achievement", 1);
            Assert.Equal(before + 1, GKAchievement.ReportedCount);
        }
    }
}
