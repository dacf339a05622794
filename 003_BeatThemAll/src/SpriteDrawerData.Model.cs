namespace BeatThemAll;

/// <summary>
/// The members that the serializer (StandaloneTypeModel.cs) writes on a sprite drawer and that it
/// lacked. Their field numbers are all taken by the shader references, so they carry no Tag.
/// </summary>
public sealed partial class SpriteDrawerData
{
	public string Name;
	public bool Hd;
	public bool Focus;
	public bool Sd;
	public string Render_target;
	public string Shader;
	public bool Run;
}
