/*
 * Declares three text components. Each one is a tagged settings class paired with an instance
 * class of the same tag number (1, 77, 78) built on GuiComponentInstanceBase, which unlike the
 * other components has no child array. Every instance overrides internal_update, and the
 * force-language instance also overrides the predraw and postdraw hooks.
 */
using CommonLib;
using System;
using System.Runtime.CompilerServices;

namespace BeatThemAll;

[Tag(1, "set text", true)]
public sealed class GuiSetTextToValueData : GuiComponentData
{
	[Tag(1)]
	[Enum(true)]
	public GuiValueEnum value;
	[Tag(2)]
	public bool Exponential;
}

[Tag(1)]
public sealed class GuiSetTextToValueInstance : GuiComponentInstanceBase<GuiSetTextToValueData>
{
	/// <summary>
	/// An int that starts at zero and is tagged like the data fields.
	/// </summary>
	[Tag(1)]
	public int previousValueForChangeCheck;

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected sealed override void internal_update(GuiSetTextToValueData data)
	{
	}
}

[Tag(77, "set locked text", true)]
public sealed class GuiSetLockedTextData : GuiComponentData
{
	[Tag(1)]
	public string lockedText;
	[Tag(2)]
	public Color_s colorize;
}

[Tag(77)]
public sealed class GuiSetLockedTextInstance : GuiComponentInstanceBase<GuiSetLockedTextData>
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected sealed override void internal_update(GuiSetLockedTextData data)
	{
	}
}

[Tag(78, "force text language", true)]
[Tooltip("Right now it's using the menu entry userData for language code.")]
public sealed class GuiForceTextLanguageData : GuiComponentData
{
	/// <summary>
	/// Language uses tag 2, and no field in this class has tag 1.
	/// </summary>
	[Tag(2)]
	public int Language;
}

[Tag(78)]
public sealed class GuiForceTextLanguageInstance : GuiComponentInstanceBase<GuiForceTextLanguageData>
{
	/// <summary>
	/// lastUsedLanguage and forcedLanguage are untagged strings that start as null.
	/// </summary>
	string lastUsedLanguage;
	string forcedLanguage;

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected sealed override void internal_update(GuiForceTextLanguageData data)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected sealed override void internal_predraw(GuiForceTextLanguageData data, GuiNodeInstance.DrawingContext_s context)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected sealed override void internal_postdraw(GuiForceTextLanguageData data, GuiNodeInstance.DrawingContext_s context)
	{
	}
}
