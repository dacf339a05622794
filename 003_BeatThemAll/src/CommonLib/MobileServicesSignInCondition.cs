using BeatThemAll.MetaGame;
using System.Runtime.CompilerServices;
namespace CommonLib;

public sealed class MobileServicesSignInCondition : GameCondition
{
    /// <summary>
    /// This class declares no fields, and its only constructor takes no arguments.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MobileServicesSignInCondition()
    {

    }

    /// <summary>
    /// Met while the player is signed in to the mobile services (Game Center).
    /// </summary>
    public override bool internal_evaluate() => iOSServices.IsSignedIn;

    public override string get_locked_reason() => "Sign in to Game Center to unlock this.";
}
