/*
 * Collects the shaders used to draw sprites into one asset class. Each shader is an instance field
 * holding a tagged AssetRef_s<ShaderProxy>, and every shader except swipeRB is followed by static
 * EffectParameterRef_s handles named after that shader and one of its parameters. The shader
 * references belong to each SpriteDrawerData object, while the parameter handles are shared by all
 * of them. The draw methods take a SpriteData with a Vec3 position, a Vec2 scale and an angle, and
 * add inputs whose names match a shader's handles, such as glow radius and bias or shield spread.
 */
using BeatThemAll.Gameplay;
using CommonLib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Runtime.CompilerServices;

namespace BeatThemAll;

[ProtoRoot(false)]
[EditableAsset("SpriteDrawer", "SpriteDrawer", "Shaders")]
public sealed partial class SpriteDrawerData
{
	/// <summary>
	/// Tag numbers in this class are unique but don't follow declaration order: eliteShield has 12
	/// and sits between 5 and 6, and swipeRB ends at 15. The next unused number is 16.
	/// </summary>
	[Tag(1)]
	public AssetRef_s<ShaderProxy> simpleEffect;
	/// <summary>
	/// These are static, so one handle per parameter is shared by every instance. The prefix before
	/// the underscore matches the shader field declared just above.
	/// </summary>
	static EffectParameterRef_s simpleEffect_WorldViewProj;
	static EffectParameterRef_s simpleEffect_Texture;
	static EffectParameterRef_s simpleEffect_Color;
	static EffectParameterRef_s simpleEffect_ReplaceColor;
	static EffectParameterRef_s simpleEffect_Palette;
	static EffectParameterRef_s simpleEffect_PaletteRes;
	[Tag(2)]
	public AssetRef_s<ShaderProxy> shadowSimple;
	static EffectParameterRef_s shadowSimple_World;
	static EffectParameterRef_s shadowSimple_ViewProj;
	static EffectParameterRef_s shadowSimple_Texture;
	static EffectParameterRef_s shadowSimple_Alpha;
	static EffectParameterRef_s shadowSimple_Angle;
	static EffectParameterRef_s shadowSimple_Color;
	static EffectParameterRef_s shadowSimple_RadSq;
	static EffectParameterRef_s shadowSimple_SrcPos;
	static EffectParameterRef_s shadowSimple_BlurSz;
	[Tag(3)]
	public AssetRef_s<ShaderProxy> rimLight;
	static EffectParameterRef_s rimLight_TargetResolution;
	static EffectParameterRef_s rimLight_World;
	static EffectParameterRef_s rimLight_ViewProj;
	static EffectParameterRef_s rimLight_Texture;
	static EffectParameterRef_s rimLight_Ambiance;
	static EffectParameterRef_s rimLight_Scale;
	static EffectParameterRef_s rimLight_SprCol;
	static EffectParameterRef_s rimLight_LightFactors;
	static EffectParameterRef_s rimLight_FadeBelowZero;
	static EffectParameterRef_s rimLight_GlitchFade;
	static EffectParameterRef_s rimLight_Width;
	static EffectParameterRef_s rimLight_Power;
	static EffectParameterRef_s rimLight_Edge;
	static EffectParameterRef_s rimLight_Angle;
	static EffectParameterRef_s rimLight_RadSq;
	static EffectParameterRef_s rimLight_Color;
	static EffectParameterRef_s rimLight_palette;
	static EffectParameterRef_s rimLight_paletteRes;
	[Tag(4)]
	public AssetRef_s<ShaderProxy> glow;
	static EffectParameterRef_s glow_WorldViewProj;
	static EffectParameterRef_s glow_Texture;
	static EffectParameterRef_s glow_Color;
	static EffectParameterRef_s glow_Radius;
	static EffectParameterRef_s glow_Bias;
	static EffectParameterRef_s glow_Anim;
	static EffectParameterRef_s glow_Time;
	[Tag(5)]
	public AssetRef_s<ShaderProxy> shield;
	static EffectParameterRef_s shield_WorldViewProj;
	static EffectParameterRef_s shield_Texture;
	static EffectParameterRef_s shield_Color;
	static EffectParameterRef_s shield_Spread;
	static EffectParameterRef_s shield_Angle;
	static EffectParameterRef_s shield_Time;
	[Tag(12)]
	public AssetRef_s<ShaderProxy> eliteShield;
	static EffectParameterRef_s eliteShield_WorldViewProj;
	static EffectParameterRef_s eliteShield_Texture;
	static EffectParameterRef_s eliteShield_Color;
	static EffectParameterRef_s eliteShield_Shield;
	[Tag(6)]
	public AssetRef_s<ShaderProxy> skewFill;
	/// <summary>
	/// Unlike the handles above, the skewFill, slice2, rotatingAlpha, stageFade, post, palettize
	/// and text handles are public. Code outside this class can reach them, so renaming them has
	/// effects beyond this file.
	/// </summary>
	public static EffectParameterRef_s skewFill_Min;
	public static EffectParameterRef_s skewFill_Max;
	public static EffectParameterRef_s skewFill_Skew;
	[Tag(7)]
	public AssetRef_s<ShaderProxy> slice2;
	public static EffectParameterRef_s slice2_sliceX;
	public static EffectParameterRef_s slice2_amount;
	[Tag(14)]
	public AssetRef_s<ShaderProxy> rotatingAlpha;
	public static EffectParameterRef_s rotatingAlpha_angle;
	public static EffectParameterRef_s rotatingAlpha_width;
	public static EffectParameterRef_s rotatingAlpha_depth;
	[Tag(8)]
	public AssetRef_s<ShaderProxy> stageFade;
	public static EffectParameterRef_s stageFade_amount;
	public static EffectParameterRef_s stageFade_direction;
	[Tag(11)]
	public AssetRef_s<ShaderProxy> post;
	public static EffectParameterRef_s post_bloom;
	public static EffectParameterRef_s post_bloomHigh;
	public static EffectParameterRef_s post_gamma;
	[Tag(9)]
	public AssetRef_s<ShaderProxy> palettize;
	public static EffectParameterRef_s palettize_palette;
	public static EffectParameterRef_s palettize_paletteRes;
	public static EffectParameterRef_s palettize_conflict;
	[Tag(10)]
	public AssetRef_s<ShaderProxy> reflect;
	/// <summary>
	/// reflect's handles are private again, like those of the first six shaders.
	/// </summary>
	static EffectParameterRef_s reflect_WorldViewProj;
	static EffectParameterRef_s reflect_Texture;
	static EffectParameterRef_s reflect_Reflect;
	static EffectParameterRef_s reflect_Color;
	static EffectParameterRef_s reflect_Time;
	[Tag(13)]
	public AssetRef_s<ShaderProxy> text;
	public static EffectParameterRef_s text_Text;
	public static EffectParameterRef_s text_Pattern;
	public static EffectParameterRef_s text_PatternScale;
	public static EffectParameterRef_s text_PatternOffset;
	/// <summary>
	/// swipeRB is the only shader here with no parameter handles declared after it.
	/// </summary>
	[Tag(15)]
	public AssetRef_s<ShaderProxy> swipeRB;
	/// <summary>
	/// Static fields with no initializer, so both are null until something assigns them.
	/// </summary>
	static float[] radSq;
	static Vector4[] color;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void ClearRotationZ()
	{
	}

	/// <summary>
	/// depth defaults to -1, pivot and skew to zero vectors, flip to false and texture to null. A
	/// call with only sprite, position, scale, angle and tint uses all of these defaults.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void draw(SpriteData sprite, Vec3 position, Vec2 scale, float angle, Color_s tint, float depth = -1f, Vec2 pivot = default, Vec2 skew = default, bool flip = false, Texture2D texture = null)
	{
	}

	/// <summary>
	/// This overload needs lightFactors, so a call with only five arguments can only bind to the
	/// next overload.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void draw_lit(SpriteData sprite, Vec3 position, Vec2 scale, float angle, Color_s tint, Vec2 lightFactors, bool fadeBelowZero = false, Texture2D texture = null, float alpha = 1f)
	{
	}

	/// <summary>
	/// Here pivot comes seventh where the previous overload has fadeBelowZero. A bool passed
	/// seventh fits the previous overload, and a Vec2 passed seventh fits this one.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void draw_lit(SpriteData sprite, Vec3 position, Vec2 scale, float angle, Color_s tint, Vec2 lightFactors = default, Vec2 pivot = default, bool fadeBelowZero = false, Vec2 skew = default)
	{
	}

	/// <summary>
	/// Every parameter is required here, and texture sits fifth, before tint, unlike the other two
	/// overloads where texture is optional and comes later. glitch exists only in this overload.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void draw_lit(SpriteData sprite, Vec3 position, Vec2 scale, float angle, Texture2D texture, Color_s tint, Vec2 lightFactors, Vec2 pivot, bool fadeBelowZero, Vec2 skew, bool glitch, float alpha)
	{
	}

	/// <summary>
	/// Unlike the other draw methods, this one takes no tint, only an alpha.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void draw_shadow(SpriteData sprite, Vec3 position, Vec2 scale, float angle, float alpha)
	{
	}

	/// <summary>
	/// reflectionStyle is an enum nested in DecorObject.Sprite.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void draw_reflecting(SpriteData sprite, Vec3 position, Vec2 scale, float angle, Color_s tint, DecorObject.Sprite.ReflectionStyleEnum reflectionStyle)
	{
	}

	/// <summary>
	/// radius, bias, anim and time match the names of the glow_Radius, glow_Bias, glow_Anim and
	/// glow_Time handles.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void draw_glow(SpriteData sprite, Vec3 position, Vec2 scale, float angle, Color_s tint, float radius, float bias, float anim, float time)
	{
	}

	/// <summary>
	/// spread and time match shield_Spread and shield_Time, but direction is a Vec2 while the
	/// matching handle is named shield_Angle.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void draw_shield(SpriteData sprite, Vec3 position, Vec2 scale, float angle, Color_s tint, float spread, Vec2 direction, float time)
	{
	}

	/// <summary>
	/// Takes two colors, the general tint and a separate shieldColor, plus a float shieldAmount.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void draw_elite_cop_shield(SpriteData sprite, Vec3 position, Vec2 scale, float angle, Color_s tint, Color_s shieldColor, float shieldAmount)
	{
	}
}
