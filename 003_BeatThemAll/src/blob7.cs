/*
 * Pairs GuiOneChildByPlayerData, whose flags choose hiding and special placements, with
 * GuiOneChildByPlayerInstance. The instance shares tag 2, keeps its children in childArray,
 * exposes that array through DynamicChildArray, and overrides the update-or-touch and draw hooks.
 */
using BeatThemAll.Gameplay;
using CommonLib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Runtime.CompilerServices;

namespace BeatThemAll;

[Tag(2, "one child by player", true)]
public sealed class GuiOneChildByPlayerData : GuiComponentData
{
	[Tag(1)]
	public AssetRef_s<GuiNodeData> guiNodeRef;
	[Tag(2)]
	public bool hideIfDead;
	[Tag(3)]
	[Tooltip("using special code for the placement in HUD")]
	public bool isHud;
	[Tag(4)]
	[Tooltip("using special code for the placement (on top of players)")]
	public bool isArrow;
	[Tag(5)]
	public bool isSurvivalResults;
}

[Tag(2)]
public sealed class GuiOneChildByPlayerInstance : GuiComponentInstanceBaseWithChildren<GuiOneChildByPlayerData>
{
	[Tag(1)]
	public GuiNodeInstance[] childArray;
	[Tag(15)]
	public int PlayerType;

	/// <summary>
	/// Returns the childArray reference itself, not a copy. Callers therefore see the live array,
	/// and they get null while childArray is unset.
	/// </summary>
	public sealed override GuiNodeInstance[] DynamicChildArray
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get => childArray;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected sealed override void intern_update_or_touch(GuiOneChildByPlayerData data, UpdateOrTouchDelegate updateOrTouch)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected sealed override void internal_draw(GuiOneChildByPlayerData data, GuiNodeInstance.DrawingContext_s context)
	{
	}
}
