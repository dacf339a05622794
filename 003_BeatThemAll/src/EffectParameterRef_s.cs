namespace BeatThemAll
{
	/// <summary>
	/// Cached handle on a shader parameter.
	/// </summary>
	public struct EffectParameterRef_s
	{
	}
}
