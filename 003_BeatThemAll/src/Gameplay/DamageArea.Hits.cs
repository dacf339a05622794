using CommonLib;

namespace BeatThemAll.Gameplay;

public sealed partial class DamageAreaInstance
{
    /// <summary>
    /// Frames the area has been past its grow and idle phases, at least 1: the phase timer of the
    /// end fade.
    /// </summary>
    Fix letterSpacing => Fix.Max(timer - (dataRef.Asset.growDuration + dataRef.Asset.idleDuration), 1);

    /// <summary>
    /// Bodies whose position is inside the area's ellipse are hurt: a toxic area takes its damage
    /// each frame (enemies may have their own amount), other areas deal their hit once per body.
    /// Allies of the area's team are spared unless canHurtAllies.
    /// </summary>
    void hit_bodies_in_area(DamageAreaData data, bool toxicMode)
    {
        if(radius.x <= 0 || radius.y <= 0)
        {
            return;
        }
        for(var i = 0; i < level.body_count; ++i)
        {
            var body = level.body_at(i);
            if(body == this || !body.enabled || !body.alive || (!data.canHurtAllies && body.teamId == teamId))
            {
                continue;
            }
            var dx = (body.Position.x - Position.x) / radius.x;
            var dy = (body.Position.y - Position.y) / radius.y;
            if(dx * dx + dy * dy > 1)
            {
                continue;
            }
            if(toxicMode)
            {
                var damage = !body.IsPlayerLinked && data.toxicDamagePerFrameForEnemiesOverride > 0 ? data.toxicDamagePerFrameForEnemiesOverride : data.toxicDamagePerFrame;
                body.life_substract(overrideDamages > 0 ? overrideDamages : damage, UiEventTypeEnum.damage, this);
            }
            else if(data.hit != null && (immuneObjectUidList == null || !immuneObjectUidList.Contains(body.uid)))
            {
                body.receive_hit(this, data.hit, new Vec3(dx.FloatValue, dy.FloatValue, 0));
                (immuneObjectUidList ??= new System.Collections.Generic.List<uint>()).Add(body.uid);
            }
        }
    }
}
