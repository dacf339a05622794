/*
 * Runtime side of an activatable object: a PhysicalObjectBase that points to its ActivableData
 * asset through dataRef and keeps its own lifecycle state, spawn and deactivate timers, bonus id,
 * icon sprite and spawner id. It overrides the base object's hit, update and draw entry points. It
 * exposes its collision zone, hurt box and level-space activation box as properties, next to
 * on_activate, apply_bonus_effects and destroy.
 */
using System.Runtime.CompilerServices;
using static BeatThemAll.MetaGame.Configuration;
using CommonLib;
using XnaColor = Microsoft.Xna.Framework.Color;
using ProtoBuf;

namespace BeatThemAll.Gameplay;

[ProtoRoot]
[Tag(23)]
public sealed class ActivableInstance : PhysicalObjectBase
{
    /// <summary>
    /// Settings come from this asset, while the fields below hold this instance's own values.
    /// </summary>
    [Tag(1)] public AssetRef_s<ActivableData> dataRef;
        
    [Tag(2)] public int bonusId;
    [Tag(4)] public int spawnTimer;
    [Tag(5)] public AnimatedSprite iconSprite;
    [Tag(8)] public int deactivateTimer;
    [Tag(9)] public StateEnum state;
        
    /// <summary>
    /// Stored as a plain int id, while the Spawner property returns the
    /// LevelObject.ActivableSpawner object itself.
    /// </summary>
    [Tag(10)] public int spawnerId;
        
    public sealed override Zone_s CollisionZone
    {
        [MethodImpl(MethodImplOptions.NoInlining)] get;
    }
        
    [MethodImpl(MethodImplOptions.NoInlining)]
    public sealed override void setup_wwise_before_post_event()
    {
    }
        
    public FixBoundingBox2d_s LevelSpaceActivationBox
    {
        [MethodImpl(MethodImplOptions.NoInlining)] get;
    }
        
    public bool ActivateWithPickupButton
    {
        [MethodImpl(MethodImplOptions.NoInlining)] get;
    }
        
    public bool IsSpawningOrDestroying
    {
        [MethodImpl(MethodImplOptions.NoInlining)]get;
    }
        
    public LevelObject.ActivableSpawner Spawner
    {
        [MethodImpl(MethodImplOptions.NoInlining)] get;
    }
        
    public sealed override FixBoundingBox3d_s HurtBox
    {
        [MethodImpl(MethodImplOptions.NoInlining)] get;
    }     
        
    /// <summary>
    /// Declaration order fixes the underlying values, from spawning = 0 to destroyingFromActivation
    /// = 6, so reordering the members changes their numbers.
    /// </summary>
    public enum StateEnum
    {
        spawning,
        idle,
        activate,
        activated,
        deactivate,
        destroying,
        destroyingFromActivation
    }
        
    [MethodImpl(MethodImplOptions.NoInlining)]
    public sealed override void receive_hit(PhysicalObjectBase a, CharacterData.Hit b, Vec3 c)
    {
    }
        
    [MethodImpl(MethodImplOptions.NoInlining)]
    public sealed override void update()
    {
    }
        
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void destroy()
    {
    }
        
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void on_activate(Character a_character)
    {
    }
        
    /// <summary>
    /// Takes the bonus id as an argument, so the caller chooses the id rather than it being read
    /// from this instance's bonusId field.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void apply_bonus_effects(int a_bonusId)
    {
    }
        
    [MethodImpl(MethodImplOptions.NoInlining)]
    public sealed override void draw(RenderStyleEnum style = RenderStyleEnum.normal, bool isShadow = false)
    {
    }
}
