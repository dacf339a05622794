// Stand-in for the Android build's native debug drawing (CommonLib.android.CppMethods), which this
// build does not have: the robot's joint outlines are not drawn.
namespace CommonLib.android
{
	public static class CppMethods
	{
		public static void drawCircedSquare<TTransform, TColor>(ref TTransform transform, ref TColor color, float thickness)
		{
		}
	}
}
