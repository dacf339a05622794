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
}
