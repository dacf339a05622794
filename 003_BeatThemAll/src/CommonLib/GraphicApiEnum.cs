/*
 * Lists the two graphics back ends: OpenGL and DirectX.
 */
namespace CommonLib.xna;

public enum GraphicApiEnum
{
    OpenGL,
    DirectX,
}
