/*
 * Connects the game to Game Center and the store. Init runs once: it creates the purchase manager
 * and fetches its products, allocates the leaderboard and display-name caches, and starts
 * authentication. Successful authentication records the player's name and ID, which IsSignedIn
 * depends on, then loads earned achievements into a cache and registers an invite listener.
 * Achievements are reported only when signed in and not already cached. Leaderboards load
 * asynchronously into MetaLeaderboard entries that callers poll through IsReady. Game Center and
 * matchmaking screens are presented on the game's current view controller and dismissed by small
 * delegate classes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation;
using GameKit;
using UIKit;

public static class iOSServices
{
  private static bool Initialized;
  public static iOSPurchaseManager PurchaseManager;

  public static UIViewController GameViewController
  {
    get
    {
      // Read fresh on each access, so presentation uses whichever view controller the game
      // currently exposes.
      return Microsoft.Xna.Framework.Game.GetInstance().CurrentIOSViewController;
    }
  }

  public static string MyGamerDisplayName { get; private set; }
  /// <summary>
  /// Null until the first LoadAchievements call, which replaces it with an empty dictionary before
  /// the asynchronous load fills it.
  /// </summary>
  private static Dictionary<string, GKAchievement> EarnedAchievementCache;
  private static string CurrentPlayerId;

  /// <summary>
  /// Receives the text of an accepted invite's player group; nothing happens if it is unassigned.
  /// </summary>
  public static Action<string> acceptedJoinLobby;

  public static Dictionary<string, MetaLeaderboard> GlobalLeaderboards;
  public static Dictionary<string, MetaLeaderboard> FriendsLeaderboards;
  public static Dictionary<string, string> PlayerDisplayNamesCache;

  public sealed class MetaLeaderboard
  {
    public bool IsReady
    {
      get
      {
        // Ready once the load callback has either stored scores or flagged an error; it stays
        // false while the request is pending.
        return Scores != null || Error;
      }
    }

    public bool Error;
    public GKScore[] Scores;
  }

  private static void Log(string message)
  {
    // pass
  }

  public static void Init()
  {
    // Repeated calls return early, so only one purchase manager, and therefore only one queue
    // observer, is created.
    if (Initialized)
      return;

    Initialized = true;

    PurchaseManager = new iOSPurchaseManager();
    PurchaseManager.FetchSkus();

    // These dictionaries must exist before FetchLeaderboard runs, since it writes into them
    // without checking.
    GlobalLeaderboards = new Dictionary<string, MetaLeaderboard>();
    FriendsLeaderboards = new Dictionary<string, MetaLeaderboard>();
    PlayerDisplayNamesCache = new Dictionary<string, string>();

    AuthPlayer();
  }

  internal sealed class DismissGameCenterWhenFinished : NSObject, IGKGameCenterControllerDelegate
  {
    public void Finished(GKGameCenterViewController controller)
    {
      Log($"Gamer {MyGamerDisplayName} ({CurrentPlayerId}) disengaged from Game Center controller.");
      // Dismisses from the game's view controller, which presented the Game Center screen.
      GameViewController.DismissViewController(true, null);
    }
  }

  private static void OnAuthenticated()
  {
    var localPlayer = GKLocalPlayer.LocalPlayer;
    // Setting the display name here is what makes IsSignedIn true.
    MyGamerDisplayName = localPlayer.DisplayName;
    CurrentPlayerId = localPlayer.PlayerID;

    Log($"Game Center authenticated as {MyGamerDisplayName} ({CurrentPlayerId}).");

    LoadAchievements();
    RegisterForInvites();
  }

  public static bool IsSignedIn => MyGamerDisplayName != null;

  public static void AuthPlayer()
  {
    // If already authenticated, follow-up work runs right away; otherwise it waits for GameKit to
    // call the handler.
    if (GKLocalPlayer.LocalPlayer.Authenticated)
    {
      OnAuthenticated();
      return;
    }

    GKLocalPlayer.LocalPlayer.AuthenticateHandler = (uicontroller, error) =>
    {
      if (GKLocalPlayer.LocalPlayer.Authenticated)
      {
        OnAuthenticated();
      }
      else if (uicontroller != null)
      {
        // GameKit supplied a sign-in screen, so the handler will run again after the player
        // interacts with it.
        GameViewController.PresentViewController(uicontroller, true, null);
      }
      else
      {
        // Clearing the name keeps IsSignedIn false after a failed sign-in.
        MyGamerDisplayName = null;
        if (error != null)
          Log($"Game Center failed to authenticate with error {error.Code}. {error.GetPayload()}");
      }
    };
  }

  private static void LoadAchievements(string thenUnlockAchievementKey = null)
  {
    EarnedAchievementCache = new Dictionary<string, GKAchievement>();
    GKAchievement.LoadAchievements((achievements, error) =>
    {
      if (achievements != null)
      {
        // Keys are achievement identifiers, which UnlockAchievement checks to skip reporting one
        // already earned.
        EarnedAchievementCache = achievements.ToDictionary(a => a.Identifier, a => a);
        if (thenUnlockAchievementKey != null)
          UnlockAchievement(thenUnlockAchievementKey);
      }
      if (error != null)
        Log($"Game Center failed to load achievements with error {error.Code}. {error.GetPayload()}");
    });
  }

  public static void UnlockAchievement(string identifier)
  {
    if (!IsSignedIn)
    {
      Log($"Game Center failed to unlock achievement {identifier} because Gamer is not signed in.");
      return;
    }

    // Only true before any load has started. Once LoadAchievements has run, calls made during a
    // pending load check against the empty cache instead of deferring.
    if (EarnedAchievementCache == null)
    {
      Log($"Game Center is (re)loading achievements so {identifier} will be unlocked after fetching.");
      LoadAchievements(identifier);
      return;
    }

    if (EarnedAchievementCache.ContainsKey(identifier))
    {
      return;
    }

    var achievement = new GKAchievement(identifier);
    if (achievement == null)
    {
      Log($"Game Center failed to create achievement {identifier}.");
      return;
    }

    achievement.PercentComplete = 100;
    // Cached before reporting, so repeated unlocks in one session report only once, even if this
    // report fails.
    EarnedAchievementCache[identifier] = achievement;

    GKAchievement.ReportAchievements(new GKAchievement[]
    {
      achievement,
    }, (error) =>
    {
      if (error != null)
        Log($"Game Center failed to report achievement {identifier}. {error.Code}. {error.GetPayload()}");
    });
  }

  public static void OpenLeaderboardsController()
  {
    var gameCenterController = new GKGameCenterViewController(GKGameCenterViewControllerState.Leaderboards);
    gameCenterController.GameCenterDelegate = new DismissGameCenterWhenFinished();
    GameViewController.PresentViewController(gameCenterController, true, null);
  }

  public static void OpenAchievementsController()
  {
    var gameCenterController = new GKGameCenterViewController(GKGameCenterViewControllerState.Achievements);
    gameCenterController.GameCenterDelegate = new DismissGameCenterWhenFinished();
    GameViewController.PresentViewController(gameCenterController, true, null);
  }

  public static void SaveCloudFile(byte[] dat, long version, string fileName = "SOR4SaveGame")
  {
    // iOS version does not yet implement game saves in iCloud
    return;
  }

  public static void GetCloudFileData(out byte[] dat, out long version, string fileName = "SOR4SaveGame")
  {
    dat = null;
    version = 1337;
    return;
  }

  public static void RequestStoreReview()
  {
    // The app id comes from metadata. The page opens only if the system says it can handle the
    // address.
    NSUrl url = new NSUrl($"https://itunes.apple.com/app/id{AppService.Instance.GetMetadataInt("apple_app_id")}?action=write-review");
    if (UIApplication.SharedApplication.CanOpenUrl(url))
      UIApplication.SharedApplication.OpenUrl(url);
  }

  public static void PostScoreToLeaderboard(string identifier, long score)
  {
    // The score is narrowed to nint, with context 0, for the local player.
    GKLeaderboard.SubmitScore((nint)score, 0, GKLocalPlayer.LocalPlayer, new[] { identifier }, (e) =>
    {
      if (e != null)
        Log($"Game Center failed to post score. {e.Code}. {e.GetPayload()}");
    });
  }

  /// <summary>
  /// A playerScope of 0 stores the entry in GlobalLeaderboards and any other value in
  /// FriendsLeaderboards. The same integer is also cast to GKLeaderboardPlayerScope.
  /// </summary>
  public static void FetchLeaderboard(string identifier, int playerScope, bool topScores)
  {
    // Stored before loading, so a caller polling IsReady sees this entry as pending and not the
    // previous result.
    var metaboard = new MetaLeaderboard();

    if (playerScope == 0)
      GlobalLeaderboards[identifier] = metaboard;
    else
      FriendsLeaderboards[identifier] = metaboard;

    var leaderboard = new GKLeaderboard();
    leaderboard.Identifier = identifier;
    leaderboard.PlayerScope = (GKLeaderboardPlayerScope)playerScope;
    // For example, topScores true gives location 1 and length 100, while false gives location 0
    // and length 100.
    leaderboard.Range = new NSRange(topScores ? 1 : 0, 100);
    leaderboard.LoadScores((scores, error) =>
    {
      if (scores != null)
      {
        metaboard.Scores = scores;
      }

      // If both scores and an error arrive, Scores is kept and Error is still set.
      if (scores == null || error != null)
      {
        if (error != null)
          Log($"Game Center failed to fetch leaderboard. {error.Code}. {error.GetPayload()}");

        metaboard.Error = true;
        return;
      }
      else
      {
        // Only the first display name seen for each player ID is cached, and entries without a
        // player or name are skipped.
        foreach (var score in scores)
          if (score.Player != null && !PlayerDisplayNamesCache.ContainsKey(score.Player.PlayerID) && score.Player.DisplayName != null)
            PlayerDisplayNamesCache[score.Player.PlayerID] = score.Player.DisplayName;
      }
    });
  }

  public sealed class GameCenterInvitationListener : GKLocalPlayerListener
  {
    public override void DidAcceptInvite(GKPlayer player, GKInvite invite)
    {
      acceptedJoinLobby?.Invoke(invite.PlayerGroup.ToString());
    }
  }

  /// <summary>
  /// Kept in a static field, so the registered listener stays referenced.
  /// </summary>
  private static GameCenterInvitationListener invitationListener;

  private static GKMatch myGKMatch;
  private static string joinLobbyHeader;

  internal sealed class MatchmakerViewControllerDelegate : NSObject, IGKMatchmakerViewControllerDelegate
  {
    private string lobbyID;
    public Action onCancel;

    public MatchmakerViewControllerDelegate(string lobbyID)
    {
      this.lobbyID = lobbyID;
    }

    // MatchmakerViewControllerDelegate

    public void DidFailWithError(GKMatchmakerViewController viewController, NSError error)
    {
      Log($"Due to error, Gamer {MyGamerDisplayName} ({CurrentPlayerId}) disengaged from Game Center invite controller for lobby {lobbyID}.");
    }

    public void DidFindMatch(GKMatchmakerViewController viewController, GKMatch match)
    {
      Log($"Gamer {MyGamerDisplayName} ({CurrentPlayerId}) HAS BEEN FOUND from lobby {lobbyID}.");

      viewController.DismissViewController(true, null);
      // The match is held statically and given a MatchDelegate that keeps the matchmaker
      // controller.
      myGKMatch = match;
      match.Delegate = new MatchDelegate(viewController);
    }

    public void DidFindHostedPlayers(GKMatchmakerViewController viewController, GKPlayer[] playerIDs)
    {
      Log($"Gamer {MyGamerDisplayName} ({CurrentPlayerId}) got invited to play into lobby {lobbyID} by {playerIDs[0].DisplayName} invite.");
    }

    public void WasCancelled(GKMatchmakerViewController viewController)
    {
      Log($"Gamer {MyGamerDisplayName} ({CurrentPlayerId}) cancelled invitation to play into lobby {lobbyID}.");
      // onCancel is passed as the dismissal completion, so it runs after the dismissal animation.
      viewController.DismissViewController(true, onCancel);
    }
  }

  internal sealed class MatchDelegate : GKMatchDelegate
  {
    private GKMatchmakerViewController viewController;

    public MatchDelegate(GKMatchmakerViewController vc)
    {
      viewController = vc;
    }

    public sealed override void DataReceivedForRecipient(GKMatch match, NSData data, GKPlayer recipient, GKPlayer player)
    {
    }

    public sealed override void Failed(GKMatch match, NSError error)
    {
      Log(error.GetPayload());
    }
  }

  /// <summary>
  /// Registers for Game Center invites to play games; accepted invites are passed on to acceptedJoinLobby.
  /// Called once the local player is authenticated.
  /// </summary>
  private static void RegisterForInvites()
  {
    // Called from OnAuthenticated, so the name and ID here are already set.
    Log($"Gamer {MyGamerDisplayName} ({CurrentPlayerId}) is now accepting invites from Game Center.");

    invitationListener = new GameCenterInvitationListener();
    GKLocalPlayer.LocalPlayer.RegisterListener(invitationListener);
  }
}
