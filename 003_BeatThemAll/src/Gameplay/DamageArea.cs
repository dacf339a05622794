/*
 * Timed damage zone. Its timer starts at growDuration plus idleDuration and drops by one each
 * enabled update. While the timer is above idleDuration the radius grows from ellipseRadiusMin to
 * ellipseRadiusMax, and after that it holds the maximum. Every frame update_hits rescales and
 * fades the sprites and then calls hit_bodies_in_area. When the timer hits 0, the data reference
 * is cleared and the area is disabled. Sprites with an entry in dieTimerList are removed once the
 * level frame reaches that entry. Sprites join sorted drawing through add_children_to_list.
 */
using System;
using System.Collections.Generic;
using CommonLib;
using Math = CommonLib.Math;

namespace BeatThemAll.Gameplay;

[ProtoRoot]
[EditableAsset("Damage Area", "area_", "Objects")]
public sealed class DamageAreaData
{
    [Tag(1)] [Tooltip("The sprite needs to have animations named 'Idle', 'Begin' and 'End'")] public AssetRef_s<AnimatedSpriteData> spriteRef;
    [Tag(19)] public RenderLayerEnum layer;
    [Tag(2)] [CanBeNull] public CharacterData.Hit hit;
    /// <summary>
    /// Frames of growth; 0 or less skips the grow math, and the sprites are then scaled from the
    /// current radius.
    /// </summary>
    [Tag(8)] public int growDuration;
    [YamlPreviousName("duration")] [Tag(3)] [Tooltip("Will hurt during the whole 'grow + idle + disappear' duration")] public int idleDuration;
    [Tag(11)] public int maxIdleDurationAfterHit;
    [Tag(4)] public FixVec2 ellipseRadiusMin;
    [Tag(5)] public FixVec2 ellipseRadiusMax;
    [Tag(9)] public FixVec2 ellipseRadiusDifForEffects;
    /// <summary>
    /// Tooltip: pi means one sprite per square unit, because an ellipse of radius 1 has area pi.
    /// </summary>
    [Tag(6)] [Tooltip("3.14 means one sprite per square unit.\n<0 means just one at the center, scaled to fit region.")] public Fix density;
    [Tag(14)] [Tooltip("1: even\n2: more at the center\n.5 more at the edge")] [Drag(.5f, .1f, 10)] public Fix centerEdgeDistribution;
    [Tag(15)] [Tooltip("Only if there's only one sprite (density<0), to compensate for sprite with smooth edges.")] public FixVec2 overScale;
    [Tag(16)] public float outerScaleFalloff;
    /// <summary>
    /// toxicMode in update_hits is true only when this value is above 0.
    /// </summary>
    [Tag(7)] [Tooltip("If > 0, area is toxic and hit is ignored.")] public Fix toxicDamagePerFrame;
    [Tag(13)] public Fix toxicDamagePerFrameForEnemiesOverride;
    [Tag(17)] public bool canHurtAllies;
    [Tag(18)] public int randomEndShiftDuration;
}

//----------------------------------------------------------
// Instance

[Tag(19)]
public sealed partial class DamageAreaInstance : PhysicalObjectBase, ISortedDrawableGroup
{
    [Tag(1)] public AssetRef_s<DamageAreaData> dataRef;
    /// <summary>
    /// Frames left; update_hits reads it to choose the grow, idle or start-of-life phase.
    /// </summary>
    [Tag(2)] public int timer;
    [Tag(3)] public FixVec2 radius;
    [Tag(4)] public List<AnimatedSprite> spriteList;
    /// <summary>
    /// Level frame numbers, one per sprite at the same index; may be null, in which case no sprite
    /// is removed.
    /// </summary>
    [Tag(9)] public List<int> dieTimerList;
    [Tag(5)] public List<uint> immuneObjectUidList;
    [Tag(6)] public int firstHitTime;
    [Tag(7)] public int dieTime;
    [Tag(8)] public Fix overrideDamages;

    /// <summary>
    /// Scratch list shared by all areas on one thread; it is created on first use and cleared
    /// before each reuse.
    /// </summary>
    [ThreadStatic]
    static List<int> endAnimIdList;

    public sealed override RenderLayerEnum RenderLayer
    {
        get
        {
            return dataRef.Asset.layer;
        }
    }

    public sealed override void setup_wwise_before_post_event()
    {
    }

    public void add_children_to_list(ref List<ISortedDrawable> list)
    {
        foreach(var sprite in spriteList)
        {
            list.Add(sprite);
        }
    }

    public sealed override void update()
    {
        var data = dataRef.Asset;

        if(enabled)
        {
            // A timer of 0 resets the radius and sprites to the minimum, and the else branch below
            // then disables the area in the same update.
            if(timer == 0)
            {
                radius = data.ellipseRadiusMin;
                do_on_all_sprites((sprite) =>
                {
                    sprite.explicit_scale = new FixVec3(data.ellipseRadiusMin / sprite.Data.Asset.boundingCircleRadius, Fix._1);
                    sprite.dataId = sprite.Data.Asset.animationIds[0][0];
                });
            }
            if(timer > 0)
            {
                --timer;

                if(dieTimerList != null)
                {
                    if(endAnimIdList == null)
                    {
                        endAnimIdList = new List<int>();
                    }
                    else
                    {
                        endAnimIdList.Clear();
                    }
                    // Indices are collected in ascending order.
                    for(var i = 0; i < spriteList.Count; ++i)
                    {
                        if(dieTimerList[i] <= level.FrameNumber)
                        {
                            endAnimIdList.Add(i);
                        }
                    }
                    // Removes from the highest index down so earlier indices stay valid; for
                    // indices 1 and 3, 3 goes first. Both lists lose the same index and stay
                    // parallel.
                    for(var i = endAnimIdList.Count; --i >= 0;)
                    {
                        spriteList.RemoveAt(endAnimIdList[i]);
                        dieTimerList.RemoveAt(endAnimIdList[i]);
                    }
                }
            }
            else
            {
                dataRef = AssetRef_s<DamageAreaData>.Null;
                // The area is over and leaves play.
                enabled = false;
            }

            // Once the data is cleared the area has ended and has nothing left to animate or hit.
            if(dataRef.IsNotNull)
            {
                update_hits();
            }
        }
    }

    public sealed override void update_hits()
    {
        var data = dataRef.Asset;
        // A toxic area uses the toxic alpha formulas in every phase.
        var toxicMode = data.toxicDamagePerFrame > 0;

        const int growAlphaOffset = 20;

        if(data.growDuration > 0)
        {
            // Grow phase: example with grow 30, idle 60 and timer 75 gives 15 elapsed frames, so
            // the radius is min + (max - min) * 0.5.
            if((timer > data.idleDuration) && (timer < data.growDuration + data.idleDuration))
            {
                radius = ((data.ellipseRadiusMax - data.ellipseRadiusMin) * ((Fix)data.growDuration + data.idleDuration - timer) / data.growDuration) + data.ellipseRadiusMin;
                do_on_all_sprites((sprite) =>
                {
                    sprite.explicit_scale = new FixVec3(data.ellipseRadiusMin / sprite.Data.Asset.boundingCircleRadius * (sprite.Data.Asset.boundingCircleRadiusX / sprite.Data.Asset.boundingCircleRadius) * ((Fix)data.growDuration + data.idleDuration - timer) / (data.growDuration - growAlphaOffset) + data.ellipseRadiusMin / sprite.Data.Asset.boundingCircleRadius, Fix._1);
                    if(toxicMode)
                    {
                        sprite.explicit_alpha = (byte)Math.Max((256 - ((sprite.dataId / 2f) - level.FrameNumber)) / Fix.Max(48 - ((timer - data.idleDuration) / data.randomEndShiftDuration), 20), 0);
                    }
                    else
                    {
                        sprite.explicit_alpha = (byte)Math.Max((256 - ((sprite.dataId / 2f) - level.FrameNumber)) / (data.growDuration - growAlphaOffset + data.idleDuration - timer), 0);
                    }
                });
            }
            else if(timer <= data.idleDuration)
            {
                // Idle phase, timer at or below idleDuration: the radius stays at the maximum;
                // non-toxic sprites switch to the first frame of animation index 2.
                radius = data.ellipseRadiusMax;
                if(toxicMode)
                {
                    do_on_all_sprites((sprite) =>
                    {
                        sprite.explicit_scale = new FixVec3(data.ellipseRadiusMax / sprite.Data.Asset.boundingCircleRadius, Fix._1);
                        sprite.explicit_alpha = (byte)Math.Max((256 - ((sprite.dataId / 2f) - level.FrameNumber)) / Fix.Max(48 - ((timer - data.idleDuration) / data.randomEndShiftDuration), 20), 0);
                    });
                }
                else
                {
                    do_on_all_sprites((sprite) =>
                    {
                        sprite.explicit_scale = new FixVec3(data.ellipseRadiusMax / sprite.Data.Asset.boundingCircleRadius, Fix._1);
                        // Each idle update sets the same animation id again.
                        sprite.dataId = sprite.Data.Asset.animationIds[2][0];
                    });
                }
            }
            else
            {
                // Taken when the timer is at or above growDuration plus idleDuration, which is the
                // first frame of life; the Max term is then 0, so the radius is the minimum.
                var offsetReductionTime = data.growDuration / 2;
                radius = ((data.ellipseRadiusMax - data.ellipseRadiusMin) * Fix.Max(timer - (data.growDuration + data.idleDuration), 0) / data.growDuration) + data.ellipseRadiusMin;
                do_on_all_sprites((sprite) =>
                {
                    sprite.explicit_scale = new FixVec3(data.ellipseRadiusMin / sprite.Data.Asset.boundingCircleRadius * (sprite.Data.Asset.boundingCircleRadiusX / sprite.Data.Asset.boundingCircleRadius) * Fix.Max(timer - (data.growDuration + data.idleDuration), 0) / data.growDuration + data.ellipseRadiusMin / sprite.Data.Asset.boundingCircleRadius, Fix._1);
                    if(toxicMode)
                    {
                        sprite.explicit_alpha = (byte)Math.Max((256 / Fix.Max(48 - ((timer - data.idleDuration) / data.randomEndShiftDuration), 20)) - ((sprite.dataId / 2f) - level.FrameNumber), 0);
                    }
                    else
                    {
                        sprite.explicit_alpha = (byte)Math.Max((growAlphaOffset + (256 * Fix.Max(timer - (data.growDuration + data.idleDuration), 0) / data.growDuration)) -
                            (letterSpacing > offsetReductionTime ? Fix.Min(letterSpacing, (256 / (growAlphaOffset / 2)) - 1) * Fix.Max(letterSpacing - offsetReductionTime, 0) :
                            (sprite.dataId / 2f) * Fix.Max(letterSpacing, 0) / offsetReductionTime), 0);
                    }
                });
            }
        }
        else
        {
            // Without growth, the scale comes straight from radius, which the timer-0 start sets
            // to ellipseRadiusMin.
            do_on_all_sprites((sprite) =>
            {
                sprite.explicit_scale = new FixVec3(radius / sprite.Data.Asset.boundingCircleRadius, Fix._1);
                if(toxicMode)
                {
                    sprite.explicit_alpha = (byte)Math.Max((256 - ((sprite.dataId / 2f) - level.FrameNumber)) / Fix.Max(48 - ((timer - data.idleDuration) / data.randomEndShiftDuration), 20), 0);
                }
                else
                {
                    sprite.explicit_alpha = (byte)Math.Max((256 - ((sprite.dataId / 2f) - level.FrameNumber)) / letterSpacing, 0);
                }
            });
        }

        hit_bodies_in_area(data, toxicMode);
    }

    public sealed override void draw(RenderStyleEnum a = RenderStyleEnum.normal, bool b = false)
    {
        // Debug cross: four white lines from Position out to the radius on each axis at z 0.
        level.draw_line(Base.Color.white, Position, new FixVec3(Position.x - radius.x, Position.y, 0));
        level.draw_line(Base.Color.white, Position, new FixVec3(Position.x, Position.y - radius.y, 0));
        level.draw_line(Base.Color.white, Position, new FixVec3(Position.x + radius.x, Position.y, 0));
        level.draw_line(Base.Color.white, Position, new FixVec3(Position.x, Position.y + radius.y, 0));
    }

    public sealed override string DisplayName
    {
        get
        {
            return kDisplayName;
        }
    }
}
