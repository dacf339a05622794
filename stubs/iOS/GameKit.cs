// Stand-in for Apple's GameKit (Game Center) as bound for .NET on iOS (namespace GameKit). One
// local player signs in when an AuthenticateHandler is set; achievements and leaderboard scores
// are kept in memory for the process; no other player, match or invite exists unless a test hands
// the local player an invite (ReceiveInvite). Calls answer at once, on the calling thread.
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation;
using UIKit;

namespace GameKit
{
    /// <summary>
    /// Imitates GameKit for the game's Game Center code: setting the local player's
    /// AuthenticateHandler signs in at once, achievements and best scores live in static
    /// dictionaries for the whole process, and each load, report or submit checks that sign-in
    /// first and calls its handler synchronously on the calling thread.
    /// </summary>
    public class GKPlayer : NSObject
    {
        public virtual string DisplayName { get; protected set; }
        public virtual string PlayerID { get; protected set; }
    }

    public class GKLocalPlayer : GKPlayer
    {
        readonly List<GKLocalPlayerListener> listeners = new();
        Action<UIViewController, NSError> authenticateHandler;

        public static GKLocalPlayer LocalPlayer { get; } = new GKLocalPlayer();

        public bool Authenticated { get; private set; }

        /// <summary>Setting it signs the local player in and calls it back, as the system does.</summary>
        public Action<UIViewController, NSError> AuthenticateHandler
        {
            get => authenticateHandler;
            set
            {
                authenticateHandler = value;
                Authenticated = true;
                DisplayName = "Player";
                PlayerID = "G:1000000001";
                // Unlike GameKit, which authenticates asynchronously and may answer with a sign-in
                // view controller or an error, this stub signs in at once with a fixed name and ID
                // and always calls the handler with two nulls.
                value?.Invoke(null, null);
            }
        }

        public void RegisterListener(GKLocalPlayerListener listener) => listeners.Add(listener);

        /// <summary>Stand-in only: the local player accepts an invite in the system's UI.</summary>
        public void ReceiveInvite(GKInvite invite)
        {
            foreach (var listener in listeners.ToArray())
                listener.DidAcceptInvite(invite.Sender, invite);
        }

        internal static NSError NotAuthenticated() => new NSError(new NSString("GKErrorDomain"), 6);
    }

    public class GKLocalPlayerListener : NSObject
    {
        public virtual void DidAcceptInvite(GKPlayer player, GKInvite invite) { }
    }

    public class GKInvite : NSObject
    {
        public GKInvite(GKPlayer sender, nuint playerGroup)
        {
            Sender = sender;
            PlayerGroup = playerGroup;
        }

        public GKPlayer Sender { get; }
        public nuint PlayerGroup { get; }
    }

    public class GKAchievement : NSObject
    {
        static readonly Dictionary<string, GKAchievement> reported = new();

        /// <summary>Stand-in only: how many achievements Game Center has been sent.</summary>
        public static int ReportedCount { get; private set; }

        public GKAchievement(string identifier) { Identifier = identifier; }

        public string Identifier { get; }
        public double PercentComplete { get; set; }

        public static void LoadAchievements(Action<GKAchievement[], NSError> completionHandler)
        {
            if (!GKLocalPlayer.LocalPlayer.Authenticated) completionHandler(null, GKLocalPlayer.NotAuthenticated());
            else completionHandler(reported.Values.ToArray(), null);
        }

        public static void ReportAchievements(GKAchievement[] achievements, Action<NSError> completionHandler)
        {
            if (!GKLocalPlayer.LocalPlayer.Authenticated)
            {
                completionHandler?.Invoke(GKLocalPlayer.NotAuthenticated());
                return;
            }
            foreach (var a in achievements)
            {
                reported[a.Identifier] = a;
                ReportedCount++;
            }
            completionHandler?.Invoke(null);
        }
    }

    public enum GKLeaderboardPlayerScope : long
    {
        Global = 0,
        FriendsOnly = 1,
    }

    public class GKScore : NSObject
    {
        internal GKScore(GKPlayer player, long value)
        {
            Player = player;
            Value = value;
        }

        public GKPlayer Player { get; }
        public long Value { get; }
    }

    /// <summary>Each leaderboard keeps every player's best score, highest first.</summary>
    public class GKLeaderboard : NSObject
    {
        static readonly Dictionary<string, Dictionary<string, GKScore>> bestScores = new();

        public string Identifier { get; set; }
        public GKLeaderboardPlayerScope PlayerScope { get; set; }
        public NSRange Range { get; set; } = new NSRange(1, 25);

        public static void SubmitScore(nint score, nuint context, GKPlayer player, string[] leaderboardIDs, Action<NSError> completionHandler)
        {
            if (player is not GKLocalPlayer { Authenticated: true })
            {
                completionHandler?.Invoke(GKLocalPlayer.NotAuthenticated());
                return;
            }
            foreach (var id in leaderboardIDs)
            {
                if (!bestScores.TryGetValue(id, out var board)) bestScores[id] = board = new Dictionary<string, GKScore>();
                if (!board.TryGetValue(player.PlayerID, out var best) || best.Value < score)
                    board[player.PlayerID] = new GKScore(player, score);
            }
            completionHandler?.Invoke(null);
        }

        /// <summary>The range counts ranks from 1; the local player has no friends here.</summary>
        public void LoadScores(Action<GKScore[], NSError> completionHandler)
        {
            var local = GKLocalPlayer.LocalPlayer;
            if (!local.Authenticated)
            {
                completionHandler(null, GKLocalPlayer.NotAuthenticated());
                return;
            }
            bestScores.TryGetValue(Identifier ?? "", out var board);
            var scores = (board?.Values ?? Enumerable.Empty<GKScore>())
                .Where(s => PlayerScope == GKLeaderboardPlayerScope.Global || s.Player == local)
                .OrderByDescending(s => s.Value)
                .Skip((int)Math.Max(Range.Location - 1, 0)).Take((int)Range.Length);
            completionHandler(scores.ToArray(), null);
        }
    }

    public enum GKGameCenterViewControllerState : long
    {
        Default = -1,
        Leaderboards = 0,
        Achievements = 1,
    }

    public interface IGKGameCenterControllerDelegate
    {
    }

    public class GKGameCenterViewController : UIViewController
    {
        public GKGameCenterViewController(GKGameCenterViewControllerState state) { }

        public IGKGameCenterControllerDelegate GameCenterDelegate { get; set; }
    }

    public class GKMatch : NSObject
    {
        public GKMatchDelegate Delegate { get; set; }
    }

    public class GKMatchDelegate : NSObject
    {
        public virtual void DataReceivedForRecipient(GKMatch match, NSData data, GKPlayer recipient, GKPlayer player) { }
        public virtual void Failed(GKMatch match, NSError error) { }
    }

    public class GKMatchmakerViewController : UIViewController { }

    public interface IGKMatchmakerViewControllerDelegate
    {
    }
}
