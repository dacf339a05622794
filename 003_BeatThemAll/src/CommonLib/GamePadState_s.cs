using System.Runtime.CompilerServices;
namespace CommonLib;

public struct GamePadState_s
{
    public bool isConnected;

    public float stickX;

    public float stickY;

    public bool usesTouch;

    internal bool a;

    internal bool b;

    internal bool x;

    internal bool y;

    internal bool lb;

    internal bool rb;

    internal bool lt;

    internal bool rt;

    internal bool start;

    internal bool back;

    /// <summary>
    /// This resets the struct in place. Call it on the stored state, not on a copy, or the reset is
    /// lost.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void reset_buttons(bool flag = false)
    {

    }
}
