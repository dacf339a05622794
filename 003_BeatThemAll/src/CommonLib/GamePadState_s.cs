/*
 * Holds one snapshot of a controller's input as plain fields: connection and touch flags, a float
 * stick pair, per-button and d-pad booleans, XNA ButtonState copies for the face, start and back
 * buttons, and Fix analog sticks and triggers. Being a struct, each copy is an independent
 * snapshot.
 */
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework.Input;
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

    internal bool l;

    internal bool r;

    internal bool lt;

    internal bool rt;

    internal bool start;

    internal bool back;

    internal ButtonState buttonStart;

    internal ButtonState buttonBack;

    internal ButtonState buttonA;

    internal ButtonState buttonB;

    internal ButtonState buttonX;

    internal ButtonState buttonY;

    internal bool up;

    internal bool down;

    internal bool left;

    internal bool right;

    internal Fix analogLeftX;

    internal Fix analogLeftY;

    internal Fix analogRightX;

    internal Fix analogRightY;

    internal Fix analogLeftTrigger;

    internal Fix analogRightTrigger;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void reset_buttons(bool flag = false)
    {

    }
}
