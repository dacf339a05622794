// Stand-in for the platform's display query (the screen's DPI scale the back buffer follows).
// A desktop window here: scale 1.
public static class PlatformSpecific
{
	public static float dpi_multiplier() => 1f;
}
