using System.Collections.Generic;
using CommonLib;

namespace BeatThemAll.Gameplay;

[ProtoRoot]
[EditableAsset("Damage Wall", "wall_", "Objects")]
public sealed class DamageWallData
{
    /// <summary>
    /// Sprites are matched by the 'Idle*' animation name prefix.
    /// </summary>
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
    /// The wall is drawn only through these sorted sprites. Its own draw is empty.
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
        if(enabled)
        {
            update_hits();
        }
    }

    /// <summary>
    /// Every enabled body standing on the wall's area (size, centred on Position) takes the
    /// toxic damage each frame, or the hit when the wall is not toxic. update calls this only while
    /// enabled.
    /// </summary>
    public sealed override void update_hits()
    {
        var data = dataRef.Asset;
        for(var i = 0; i < level.body_count; ++i)
        {
            var body = level.body_at(i);
            if(body == this || !body.enabled || Fix.Abs(body.Position.x - Position.x) > size.x / 2 || Fix.Abs(body.Position.y - Position.y) > size.y / 2)
            {
                continue;
            }
            if(data.toxicDamagePerFrame > 0)
            {
                body.life_substract(data.toxicDamagePerFrame, UiEventTypeEnum.damage, this);
            }
            else if(data.hit != null)
            {
                body.receive_hit(this, data.hit, new Vec3(0, 0, 0));
            }
        }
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
