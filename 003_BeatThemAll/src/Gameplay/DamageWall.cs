/*
 * Damage wall: DamageWallData holds the sprite, layer, hit, effect radius, density and toxic
 * settings. DamageWallInstance stores size, angle and a sprite list that add_children_to_list
 * passes to sorted drawing. update calls update_hits only while enabled; update_hits and draw are
 * both empty here.
 */
using System.Collections.Generic;
using CommonLib;

namespace BeatThemAll.Gameplay;

[ProtoRoot]
[EditableAsset("Damage Wall", "wall_", "Objects")]
public sealed class DamageWallData
{
    [Tag(1)] [Tooltip("The sprite needs to have animations named 'Idle*'")] public AssetRef_s<AnimatedSpriteData> spriteRef;
    [Tag(11)] public RenderLayerEnum layer;
    [Tag(2)] public CharacterData.Hit hit;
    [Tag(9)] public FixVec2 ellipseRadiusDifForEffects;
    [Tag(6)] [Tooltip("Sprite per square unit.")] public Fix density;
    [Tag(7)] [Tooltip("If > 0, wall is toxic and hit is ignored.")] public Fix toxicDamagePerFrame;
}

//----------------------------------------------------------
// Instance

[Tag(20)]
public sealed class DamageWallInstance : PhysicalObjectBase, ISortedDrawableGroup
{
    [Tag(1)] public AssetRef_s<DamageWallData> dataRef;
    /// <summary>
    /// Wall extents in x and y; this class does not read them.
    /// </summary>
    [Tag(2)] public FixVec2 size;
    [Tag(3)] public Fix angle;

    [Tag(4)] public List<AnimatedSprite> spriteList;

    public sealed override RenderLayerEnum RenderLayer
    {
        get
        {
            return dataRef.Asset.layer;
        }
    }

    /// <summary>
    /// Appends each sprite to the caller's list and does not clear the list first.
    /// </summary>
    public void add_children_to_list(ref List<ISortedDrawable> a)
    {
        foreach(var sprite in spriteList)
        {
            a.Add(sprite);
        }
    }

    public sealed override void update()
    {
        // A disabled wall is skipped entirely.
        if(enabled)
        {
            update_hits();
        }
    }

    public sealed override void update_hits()
    {
    }

    public sealed override void draw(RenderStyleEnum a = RenderStyleEnum.normal, bool b = false)
    {
    }

    public sealed override string DisplayName
    {
        get
        {
            return kDisplayName;
        }
    }
}
