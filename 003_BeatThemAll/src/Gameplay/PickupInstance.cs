/*
 * A live pickup in a level: an AnimatedSprite that resolves its weapon through dynamicData when
 * that is set and otherwise through pickupDataRef. apply_effects applies the data to a character
 * by healing, swapping the held weapon, playing feedback and running the data's function.
 * start_weapon_control fills the character's weapon-control state, weapon life and uses left.
 * common_update sizes a ground sprite from the data, apply_quake shakes ground-layer pickups, and
 * both draw paths keep a spawnPreview sprite alive across frames until its sequence ends.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework;
using CommonLib;
using BeatThemAll.MetaGame;

namespace BeatThemAll.Gameplay
{
    [Tag(2, null, true)]
    public sealed partial class PickupInstance : AnimatedSprite
    {
        /// <summary>
        /// Thirty times levelSpacePixelsPerMeter, that is 30 level metres in pixels, computed once
        /// when the class initializes.
        /// </summary>
        public static readonly Fix spawnDistance = Constants.levelSpacePixelsPerMeter.Mul(30.0f);
        /// <summary>
        /// The field is readonly, but the array is the same one as Constants.teamColorArray, so
        /// writing an element here changes it there too.
        /// </summary>
        public static readonly Color_s[] teamColorArray = Constants.teamColorArray;

        [Tag(1, null, true)]
        public AssetRef_s<PickupData> pickupDataRef;
        [Tag(2, null, true)]
        public Fix life;
        [Tag(3, null, true)]
        public FixVec3 speed = new FixVec3(FixVec3.Zero);
        [Tag(4, null, true)]
        public int explosionTimer;

        [Tag(5, null, true)]
        public int explosionTimerFeedbackAccumulator;
        [Tag(10, null, true)]
        public bool proximityDetectionForExplosionTimerActive;

        [Tag(6, null, true)]
        public Fix rotationTimer;
        [Tag(7, null, true)]
        public int teamId;
        [Tag(8, null, true)]
        public int playerId = -1;

        /// <summary>
        /// Preview sprite created on demand by draw and draw_custom, and dropped when its sequence
        /// ends or when apply_effects hands the weapon out.
        /// </summary>
        [Tag(9, null, true)]
        public AnimatedSprite spawnPreview = null;

        [Tag(11, null, true)]
        public List<int> dynamicBonusIdList;

        /// <summary>
        /// dynamicData takes precedence over the asset. With neither dynamicData nor a pickup asset
        /// the result is null, and an asset whose weapon field is null also yields null, which is
        /// what IsWeapon tests.
        /// </summary>
        public WeaponData WeaponData
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if(this.dynamicData != null)
                {
                    return Sorcery.Weapons.GunData[this.dynamicData.weaponDataRef.id];
                }
                if (this.pickupDataRef.IsNull)
                {
                    return null;
                }
                else
                {
                    return this.pickupDataRef.pickupData.weapon;
                }
            }
        }

        public bool IsWeapon
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.WeaponData != null; }
        }

        public bool CanBeGrabbed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                //Anim y a un bug avec anim et sequence quand c'est un bloc
                return this.spriteRef.name != "pickup_bloc" && this.spriteRef.name != "pickup_destructable_wall";
            }
        }

        /// <summary>
        /// drop_instantly_on_ground overrides everything; otherwise only the three named throwing
        /// sprites roll.
        /// </summary>
        public bool RollOnGround
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return !this.drop_instantly_on_ground && (this.spriteRef.name == "weapon_shuriken" || this.spriteRef.name == "weapon_kunai" || this.spriteRef.name == "weapon_firework");
            }
        }

        public bool ExplosionTimerProximityActivation
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.spriteRef.name == "pickup_landmine_01";
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void play_weapon_break()
        {
            audio.post_event(SfxEnum.player_weapon_break.ToString());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ground_update()
        {

            this.common_update(this);
        }

        /// <summary>
        /// Reads sizes from this pickup's data but writes scale and the clipping pointer on a_spr,
        /// which may be another sprite; ground_update passes the pickup itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void common_update(AnimatedSprite a_spr)
        {
                // A groundSize that is negative or zero (the PickupData default of -1, -1 is)
                // keeps the sprite's scale and only sets the clipping pointer.
                if (this.pickupDataRef.pickupData.groundSize.IsNegativeOrZero)
                {                    
                    a_spr.clipping_sprite_ptr = a_spr;
                }
                else
                {
                    if (!this.pickupDataRef.pickupData.groundSize.IsNull)
                    {
                        // With an explicit ground size, X maps straight onto the collision box
                        // width, while Y is first divided by groundPlaneWeightZ and halved;
                        // groundSize (40, 10) with a weight of 0.5 and a 20 by 10 collision box
                        // gives a scale of 2 by 1.
                        a_spr.scale.X = pickupDataRef.pickupData.groundSize.X / a_spr.spriteRef.spriteBoxesRef.spriteBoxes.collision.width;
                        a_spr.scale.Y = (pickupDataRef.pickupData.groundSize.Y.Div(Constants.groundPlaneWeightZ) / 2) / a_spr.spriteRef.spriteBoxesRef.spriteBoxes.collision.height;
                    }
                    else
                    {
                        // Fallback scale: a life gain strictly between 0 and 9 gets the flatter
                        // 0.7 by 0.4, and everything else, including a gain of 0 or 9, gets 0.7 by
                        // 0.85.
                        if (this.pickupDataRef.pickupData.lifeGain > 0 && this.pickupDataRef.pickupData.lifeGain < 9)
                        {
                            a_spr.scale.X = new Fix(0.7f);
                            a_spr.scale.Y = new Fix(0.4f);
                        }
                        else
                        {
                            a_spr.scale.X = new Fix(0.7f);
                            a_spr.scale.Y = new Fix(0.85f);
                        }
                    }

                    a_spr.clipping_sprite_ptr = a_spr; //this sprite_ptr is temporary only
                }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void apply_quake(Fix a_amplitude)
        {
            // A per-uid phase offset keeps pickups from shaking in step with each other.
            Fix seed = -Fix.frameOne * this.uid;
            // Only ground-layer pickups move. X and Y use the same angle a quarter turn apart, and
            // the offsets are added to the position on each call rather than replacing it.
            if (this.view_layer == ViewLayerEnum.ground)
            {
                this.sprite.Position.X += a_amplitude * FixMath.sin(FixMath.quakeAnticipationAmplification * Game.frameNumber + seed);
                this.sprite.Position.Y += a_amplitude * FixMath.sin(FixMath.quakeAnticipationAmplification * Game.frameNumber + seed + FixMath.tau / 4);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void apply_effects(Character character)
        {
            var data = this.pickupDataRef.pickupData;
            // Heals only when lifeGain is set. A pickup with no weapon, feedback or function
            // counts as plain food, and its gain is multiplied by Constants.foodHealFactor, so a
            // gain of 10 with a factor of 2 heals 20.
            if (data.lifeGain != default(Fix))
            {
                var modif = data.lifeGain;

                if (data.weapon == default(WeaponData) && data.feedbackRef == default(AssetRef_s<FeedbackData>) && data.function == default(FunctionData))
                {
                    modif *= Constants.foodHealFactor;
                }

                character.life_add(modif, UiEventTypeEnum.healing);
            }
            if (data.weapon != default(WeaponData))
            {
                // disarm runs before the new reference is written, so it acts on the weapon the
                // character held before.
                character.disarm();

                character.CharacterState.weaponInHandRef.weaponDataRef = this.dynamicData != null ? this.dynamicData.weaponDataRef : data.weapon.weaponDataRef;
                // Fancy weapons get counted durability (the training constant, else the
                // dynamicData or asset life); other weapons get a life of 1.
                if (character.CharacterState.weaponInHandRef.weaponDataRef.MustBeFancy)
                {
                    if ((Game.instance.gameDescriptionData.mode == GameModeEnum.Training))
                    {
                        character.CharacterState.weaponInHandRef.life = Constants.trainingWeaponLife;
                    }
                    else
                    {
                        if(this.dynamicData != null)
                        {
                            character.CharacterState.weaponInHandRef.life = this.dynamicData.life;
                        }
                        else
                        {
                            character.CharacterState.weaponInHandRef.life = data.weapon.life;
                        }
                    }
                }
                else
                {
                    character.CharacterState.weaponInHandRef.life = 0x1;
                }

                // Once the weapon is taken the preview is retired, so draw stops showing it.
                if (this.spawnPreview != null)
                {
                    this.spawnPreview.alive = false;
                    this.spawnPreview = null;
                }
            }
            if (data.feedbackRef != default(AssetRef_s<FeedbackData>))
            {
                character.play_feedback(data.feedbackRef);
            }
            if(data.function != default(FunctionData))
            {
                data.function.try_execute(character);
            }


            // A pickup that came from a spawner also unlocks an achievement when the picking
            // playable's inner typedef has the given native name.
            if(this.game_event_type == GameEventTypeEnum.spawner)
            {
                var personalParameter = character.playable.PersonalParameter;
                if (personalParameter.inner_playable_typedef != null && personalParameter.inner_playable_typedef.nativeName == "characters/asn")
                {
                    iOSServices.UnlockAchievement("achievement_pickup_neinja");
                }
            }
        }

        /// <summary>
        /// When dynamicData is null and the sprite is not the stele katana, WeaponData must be
        /// non-null, because its MustBeFancy is read below. uses_left is set last, from the weapon
        /// life already written.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void start_weapon_control(Character character, Fix decay, Fix b)
        {
            character.CharacterState.weaponInHandRef.initFromBonusPickup(this.dynamicData);
            character.CharacterState.weaponInHandLifeInitValue = character.CharacterState.weaponInHandLife;
            character.start_weapon_control();
            var weapon_data = this.WeaponData;
            character.CharacterState.weaponControl.decay = decay;
            character.CharacterState.weaponControl.touch_weapon = false;
            character.CharacterState.weaponControl.limited_use_left = true;
            if (character.CharacterState.weaponControl.decay.IsStriclyPositive)
            {
                // A decay above zero also starts the limited-use timer at that value; zero or
                // below leaves the timer as it was.
                character.CharacterState.weaponControl.limited_use_timer = character.CharacterState.weaponControl.decay;
            }
            // Parry level: the riot-shield sprite gives 2 and shield weapons give 1, both only
            // when flash mode is not deactivated; a pickup matching both ends with 1, since that
            // check runs second.
            if (this.spriteRef.name == "pickup_riotshield" && Global.instance.mod_data.flash_mode != Constants.deactivatedFlashMode)
            {
                character.CharacterState.weaponControl.parrying_abilities = 0x2;
            }
            if ((weapon_data == Sorcery.Weapons.Shield || weapon_data == Sorcery.Weapons.BigShield) && Global.instance.mod_data.flash_mode != Constants.deactivatedFlashMode)
            {
                character.CharacterState.weaponControl.parrying_abilities = 0x1;
            }
            if (this.dynamicData != null)
            {
                character.CharacterState.weaponInHandRef.life = this.dynamicData.life;
            }
            else
            {
                if (this.spriteRef.name == "pickup_katana_01_stele")
                {
                    character.CharacterState.weaponInHandRef.life = 12;
                }
                else if (weapon_data.MustBeFancy)
                {
                    if ((Game.instance.gameDescriptionData.mode == GameModeEnum.Training))
                    {
                        character.CharacterState.weaponInHandRef.life = Constants.trainingWeaponLife;
                    }
                    else
                    {
                        character.CharacterState.weaponInHandRef.life = this.pickupDataRef.pickupData.weapon.life;
                    }
                }
                else
                {
                    character.CharacterState.weaponInHandRef.life = 1000;
                }
            }
            if (character.play(character.defaultAnimationApplyFromEndOfSeqId))
            {
                character.update_animation();
            }
            // Clearing the freeze keeps the character from being held in place during the new
            // animation.
            character.hitFreezeTimer = Fix.zero;
            if (character.CharacterState.weaponControl.limited_use_left)
            {
                // uses_left follows the weapon life, with training mode forcing
                // trainingWeaponLife; a zero weapon life falls back to the weapon creature's life.
                if (character.CharacterState.weaponInHandRef.life != default(Fix))
                {
                    var life = character.CharacterState.weaponInHandRef.life;
                    if (Game.instance.gameDescriptionData.mode == GameModeEnum.Training)
                    {
                        life = Constants.trainingWeaponLife;
                    }
                    character.CharacterState.weaponControl.uses_left = life;
                }
                else
                {
                    character.CharacterState.weaponControl.uses_left = character.CharacterState.weaponInHandRef.weaponDataRef.creature.life;
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public sealed override void draw(RenderStyleEnum render_style, bool no_tinting = false)
        {
            // This path ignores the caller's no_tinting and computes its own: the pickup is drawn
            // untinted when the spiral view is off and X lies outside the X to Y range of
            // max_spiral_removal_instance_frame.
            if (this.enable_launch_and_explode_feature && Game.max_spiral_removal_instance_frame != default(FixBFloat2))
            {
                var noTinting = false;

                if ((!Game.is_view_spiral &&
                     ((this.Position.X < Game.max_spiral_removal_instance_frame.X) || (this.Position.X > Game.max_spiral_removal_instance_frame.Y))))
                    noTinting = true;

                base.draw(render_style, noTinting);

                // A missing or dead preview is rebuilt from spriteRef with this team colour and
                // drawn once normally. On later frames the existing preview advances, is drawn
                // transparent at the spawn position and is dropped when its sequence ends, so the
                // next draw builds a new one.
                if ((spawnPreview == null) || (!spawnPreview.alive))
                {
                    var spr = new AnimatedSprite();
                    spr.assign(this.spriteRef);
                    spr.set_teamId(this.teamId);
                    spr.play(0);
                    spawnPreview = spr;

                    spr.draw(render_style);
                }
                else
                {
                    spawnPreview.play();
                    var x = this.enable_launch_and_explode_feature ? this.spawnPos.X : Position.X;
                    var y = this.enable_launch_and_explode_feature ? this.spawnPos.Y : Position.Y;
                    spawnPreview.draw(RenderStyleEnum.transparent, noTinting, new Vec2(x, y), false, 0);
                    if (spawnPreview.end_of_sequence)
                    {
                        spawnPreview.alive = false;
                        spawnPreview = null;
                    }
                }
            }
            else
            {
                base.draw(render_style, no_tinting);
            }
        }

        /// <summary>
        /// Same preview lifecycle as draw, but drawn through draw_intern at the given position and
        /// orientation. value is passed to play, flip gives a new preview direction -1, and no team
        /// colour is set on the preview.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void draw_custom(Vec3 a_pos, RenderStyleEnum render_style, Vec2 fix_orientation, bool flip, float value)
        {
            var noTinting = false;

            if (Game.max_spiral_removal_instance_frame != default(FixBFloat2))
            {
                if ((!Game.is_view_spiral &&
                     ((this.Position.X < Game.max_spiral_removal_instance_frame.X) || (this.Position.X > Game.max_spiral_removal_instance_frame.Y))))
                    noTinting = true;

                if (spawnPreview == null || (!spawnPreview.alive))
                {
                    var spr = new AnimatedSprite();
                    spr.assign(this.spriteRef);
                    spr.play(value);
                    if (flip)
                    {
                        spr.direction = Fix.minusOne;
                    }
                    spawnPreview = spr;

                    spawnPreview.draw_intern(render_style, a_pos, fix_orientation);
                }
                else
                {
                    spawnPreview.draw_intern(render_style, a_pos, fix_orientation);
                    if (spawnPreview.end_of_sequence)
                    {
                        spawnPreview.alive = false;
                        spawnPreview = null;
                    }
                }
            }
            else
            {
                // Without a spiral frame it falls back to a plain draw with tinting enabled, and
                // the custom position is not used.
                base.draw(render_style, noTinting);
            }
        }
    }
}
