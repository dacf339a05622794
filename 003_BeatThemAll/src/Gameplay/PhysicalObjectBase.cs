/*
 * Base game object for the fixed-point simulation. The AnimatedSprite it owns holds position,
 * direction and scale, and most accessors here read or write that sprite, while the object itself
 * keeps speed, life, a hit-freeze counter and its last two positions. The base update shifts the
 * position history, then either counts the freeze down or moves by speed, so overrides that read
 * previousPosition see where the object stood before this frame's move. A hit enters through
 * receive_hit, which calls life_substract (hook, damage, freeze, end_line_process at zero or
 * below, sound) and then credits the attacker's combo counters. The collision ellipse, hurt box
 * and pixel bounds are rebuilt on every read from the sprite's boxes and plane position, and bonus
 * transfer fills a per-thread dictionary through an overridable hook before forwarding each entry
 * to a target.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using CommonLib;
using System.Xml.Serialization;
using BeatThemAll.MetaGame;


namespace BeatThemAll.Gameplay
{
    [ProtoRoot(false)]
    public partial class PhysicalObjectBase : ISortedDrawable, IClipBelowZero
    {
        /// <summary>
        /// Because of ThreadStatic, each thread has its own copy, starting false, so a flag raised
        /// on one thread cannot be seen by code running on another.
        /// </summary>
        [ThreadStatic]
        public static bool contextIsDestroyed; //hack : on sauvegarde pour le code en cours d'execution BEFORE destroyed that we've been destroyed, because game might have gone to next level before the End Of Frame

        /// <summary>
        /// Fields carry explicit Tag numbers that do not follow declaration order (24 sits between
        /// 15 and 16), so a new field needs a number not already in use rather than the next one
        /// down the list. The sprite owns the position, direction, scale and boxes, and nearly
        /// every position, direction and shape accessor below goes through it, so a replaced sprite
        /// brings its own position with it.
        /// </summary>
        [Tag(1, null, true)]
        public AnimatedSprite sprite = new AnimatedSprite();
        /// <summary>
        /// Current life; the base MaxLife returns this same field, and life_substract only acts
        /// while it is strictly positive.
        /// </summary>
        [Tag(2, null, true)]
        public Fix life;
        /// <summary>
        /// Added to the sprite position by the base update on every call where the object is not
        /// frozen; components are written through SpeedX, SpeedY, SpeedZ or LevelSpaceSpeed.
        /// </summary>
        [Tag(3, null, true)]
        public FixVec3 speed = new FixVec3(FixVec3.Zero);

        /// <summary>
        /// Updates of freeze left: the base update subtracts 1 per call and skips movement while
        /// the value is above zero, so 1.5 still freezes two updates (1.5, then 0.5).
        /// life_substract and life_add reset it to Constants.hitFreezeDuration.
        /// </summary>
        [Tag(7, null, true)]
        public Fix hitFreezeTimer;

        /// <summary>
        /// Besides identifying the object, the uid picks which frame of each interval IsBelowZero
        /// lands on.
        /// </summary>
        [Tag(9, null, true)]
        public uint uid;

        /// <summary>
        /// teamId and playerId are copied into Game's shared sound setup data by
        /// setup_wwise_before_post_event; a playerId equal to Constants.noPlayerId makes
        /// IsPlayerLinked false.
        /// </summary>
        [Tag(12, null, true)]
        public int teamId;

        [Tag(13, null, true)]
        public int playerId;

        [Tag(14, null, true)]
        public FixVec2 lastFrameBackgroundCollisionNormal = new FixVec2(FixVec2.Zero);

        /// <summary>
        /// Position before the latest update's move; together with previousPreviousPosition it
        /// forms a two-frame history that init_position seeds and update shifts on each call.
        /// </summary>
        [Tag(15, null, true)]
        public FixVec3 previousPosition;

        [Tag(24, null, true)]
        public FixVec3 previousPreviousPosition;

        /// <summary>
        /// Starts at uint.MaxValue rather than 0, because 0 can be a real uid (IsBelowZero has a
        /// branch for it).
        /// </summary>
        [Tag(16, null, true)]
        public uint lastFrameCollidedPhysicalObjectUid = uint.MaxValue;

        [Tag(17, null, true)]
        public List<ContactPoint_s> lastFrameCollisionList = new List<ContactPoint_s>();

        [Tag(18, null, true)]
        public Character.Plane CurrentPlane;

        /// <summary>
        /// This field has no initializer, so the list is null until something assigns it.
        /// </summary>
        [Tag(25, null, true)]
        public List<int> dynamicBonusIdList;

        /// <summary>
        /// A ThreadStatic field's initializer would only run on one thread, which is why
        /// add_current_bonuses_to_target_dynamic_bonuses creates the dictionary lazily on each
        /// thread's first call.
        /// </summary>
        [ThreadStatic] //Need to be ThreatStatic becauser SortForDrawing is multithreaded
        private static Dictionary<int, int> _tempBonusCountById;

        public DetailEnum IsDetail
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.sprite.draw_detail; }
        }

        /// <summary>
        /// Writes the sprite position and seeds both history fields with the same point, so the
        /// first updates see no jump from wherever the object was before placement.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void init_position(FixVec3 a_pos)
        {
            this.sprite.Position = a_pos;
            this.previousPosition = new FixVec3(a_pos);
            this.previousPreviousPosition = new FixVec3(a_pos);
        }

        public bool IsPlayerLinked
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return (playerId != Constants.noPlayerId);
            }
        }

        /// <summary>
        /// The base object keeps no separate maximum and reports current life; a subclass must
        /// override this to have a cap that differs from life.
        /// </summary>
        public virtual Fix MaxLife
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.life;
            }
        }

        public Fix Life
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.life;
            }
        }

        public virtual RenderLayerEnum RenderLayer
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return RenderLayerEnum.none;
            }
        }

        /// <summary>
        /// Replaces life outright, without calling on_life_substract, touching hitFreezeTimer or
        /// checking for death, unlike life_substract and life_add.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void life_init(Fix life)
        {
            System.Diagnostics.Debug.Assert(this.life.IsPositive);
            this.life = life;
        }

        /// <summary>
        /// Hook called by life_substract before the damage is applied, so an override still sees
        /// the old life; it is only reached while life is strictly positive.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void on_life_substract(Fix damage)
        {
        }

        /// <summary>
        /// Applies damage only to a living object, in this order: hook, subtraction, default hit
        /// freeze, death check, hit sound, so the sound also plays on the killing blow. With life
        /// at 0 or below nothing happens at all, so a dead object is neither frozen again nor ended
        /// twice.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void life_substract(Fix damage, UiEventTypeEnum ui_event_type, PhysicalObjectBase attacker)
        {
            if(this.life.IsStriclyPositive) //si on faisait des dégats mais que la vie est deja <= 0 : 
            {
                this.on_life_substract(damage);
                this.life -= damage;
                this.hitFreezeTimer = BeatThemAll.Gameplay.Constants.hitFreezeDuration;
                // Overkill counts too: life 10 hit for 12 ends at -2 and still calls
                // end_line_process once, since the guard above then keeps any further damage from
                // reaching this check.
                if (this.life.IsNegativeOrZero)
                {
                    this.end_line_process(EndlineType.defaultType, attacker);
                }
                audio.post_event(SfxEnum.hit.ToString());
            }
        }

        /// <summary>
        /// Unlike life_substract there is no life guard, so healing also applies to an object at
        /// zero or below, and it freezes the object for the default hit duration just as damage
        /// does.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void life_add(Fix amount, UiEventTypeEnum ui_event_type)
        {
            this.life.Add(amount, false);
            this.hitFreezeTimer = BeatThemAll.Gameplay.Constants.hitFreezeDuration;
        }

        public FixVec3 Position
        {
            get { return this.sprite.Position; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.sprite.Position = value;
            }
        }

        /// <summary>
        /// Write-only; each float component is converted into the sprite's fixed-point position, so
        /// what is stored is a fixed-point approximation of the float.
        /// </summary>
        public Vector3 FloatPosition
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.sprite.Position.X = value.X;
                this.sprite.Position.Y = value.Y;
                this.sprite.Position.Z = value.Z;
            }
        }


        public CommonLib.Vec2 FloatLevelSpacePosition
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.sprite.FloatLevelSpacePosition;
            }
        }

        public FixVec2 LevelSpacePosition
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.sprite.LevelSpacePosition = value;
            }
        }

        public Fix LevelSpaceX
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.sprite.LevelSpacePositionX;
            }
        }

        public Fix LevelSpaceY
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.sprite.LevelSpacePositionY;
            }
        }

        public float FloatX
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.sprite.Position.X.FloatValue; }
        }

        public float FloatY
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.sprite.Position.Y.FloatValue; }
        }

        public float FloatZ
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.sprite.Position.Z.FloatValue; }
        }

        public Fix X
        {
            get { return this.sprite.Position.X; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.sprite.Position.X = value; }
        }

        /// <summary>
        /// Y has only a setter; the height is read through Position.Y or FloatY.
        /// </summary>
        public Fix Y
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.sprite.Position.Y = value; }
        }

        public Fix Z
        {
            get { return this.sprite.Position.Z; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.sprite.Position.Z = value; }
        }

        [Obsolete()]
        public Vector3 FloatSpeed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.speed.X = value.X;
                this.speed.Y = value.Y;
                this.speed.Z = value.Z;
            }
        }

        [Obsolete()]
        public float FloatSpeedY
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.speed.Y = value; }
        }

        [Obsolete()]
        public float FloatSpeedZ
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.speed.Z = value; }
        }

        public Fix SpeedX
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.speed.X = value; }
        }

        public Fix SpeedY
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.speed.Y = value; }
        }

        public Fix SpeedZ
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.speed.Z = value; }
        }

        /// <summary>
        /// Maps a two-component vector onto the 3D speed: its X drives speed.X and its Y drives
        /// speed.Z, while speed.Y is left as it was.
        /// </summary>
        public CommonLib.FixVec2 LevelSpaceSpeed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.speed.X = value.X;
                this.speed.Z = value.Y;
            }
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void change_direction(Fix a)
        {
            System.Diagnostics.Debug.Assert(a.IsOneOrZero);
            this.Direction = a;
        }

        /// <summary>
        /// The base stores facing in sprite.direction, the same field FloatDirection writes;
        /// change_direction is the only path here that asserts the value before writing it.
        /// </summary>
        public virtual Fix Direction
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.sprite.direction; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.sprite.direction = value; }
        }

        [Obsolete()]
        public float FloatDirection
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.sprite.direction = new Fix(value); }
        }

        /// <summary>
        /// The box size is the sprite's hitbox minus the plane offset, centred on the object's
        /// position (hurt boxes are relative to it, as Overlaps reads them).
        /// </summary>
        public virtual FixBoundingBox3d_s HurtBox
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // The halves come from the full hit box, not the reduced size: a hit box of 40 by
                // 20 with a plane offset of 10 by 4 gives 30 and 16 as the first two arguments and
                // -20 and -10 as the next two.
                return new FixBoundingBox3d_s(sprite.FixHitBox.X - sprite.GameplayPlaneOffset.X, sprite.FixHitBox.Y - sprite.GameplayPlaneOffset.Y, -sprite.FixHitBox.X / 2, -sprite.FixHitBox.Y / 2, 0);
            }
        }

        public float DrawOrder
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return sprite.DrawOrder;
            }
        }

        public virtual float GameplayPlaneDrawOrder
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return sprite.GameplayPlanePosition.Z.FloatValue;
            }
        }

        public virtual float Slope
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Computed in fixed point from two constants and only then converted to float, so
                // it is the same for every base object; if zFactor times slopeRunFactor were 4,
                // the slope would be 0.25.
                return (FixMath.one/(Constants.zFactor*Constants.slopeRunFactor)).FloatValue;
            }
        }

        public virtual bool UpdateWhenFreeze
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return false;
            }
        }

        public CommonLib.BoundingBox2d_s Bounds
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Size is the float hit box times the sprite scale; placement uses the gameplay
                // plane X and the plane Y minus Z times groundPlaneWeightZ, both multiplied by
                // levelSpacePixelsPerMeter, so unlike CollisionEllipse these bounds are in pixels.
                // With plane Y 5, Z 2 and a weight of 0.5, the Y term is 4 before the pixel
                // conversion.
                return new BoundingBox2d_s(sprite.FloatHitBox.X * sprite.Scale.X.FloatValue, sprite.FloatHitBox.Y * sprite.Scale.Y.FloatValue, sprite.GameplayPlanePosition.X.FloatValue * Constants.levelSpacePixelsPerMeter.FloatValue, (sprite.GameplayPlanePosition.Y - (sprite.Position.Z * Constants.groundPlaneWeightZ)).FloatValue * Constants.levelSpacePixelsPerMeter.FloatValue);
            }
        }

        public virtual String DisplayName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return "PhysicalObjectBase"; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void draw(RenderStyleEnum a_render_style = RenderStyleEnum.normal, bool a_no_tinting = false)
        {
            this.sprite.draw(a_render_style, a_no_tinting);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void update()
        {
            // A frozen object keeps its place until the freeze runs out.
            this.previousPreviousPosition = this.previousPosition;
            this.previousPosition = this.Position;
            // The history is shifted before the freeze check, so during a freeze both history
            // fields catch up to the held position; a timer of 2 holds the object for two updates,
            // and it moves again on the third.
            if (this.hitFreezeTimer.IsStriclyPositive)
            {
                this.hitFreezeTimer -= 1;
                return;
            }
            this.translate(this.speed);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void update_hits()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void on_die()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void receive_hit(PhysicalObjectBase attacker, CharacterData.Hit a_hit, Vec3 a_hit_dir)
        {
            // Damage goes first so its default freeze can be replaced below. Combo credit is not
            // gated on life, so hitting an object already at zero still counts for the attacker,
            // and the hit's own freeze is applied even then.
            this.life_substract(a_hit.damages, UiEventTypeEnum.damage, attacker);
            this.increase_combo_just_hit(attacker);
            // The hit's own freeze replaces the default one set by life_substract.
            if (a_hit.hitFreezeDuration > 0)
            {
                this.hitFreezeTimer = a_hit.hitFreezeDuration;
            }
        }

        public virtual FixVec2 Scale
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return new FixVec2(this.sprite.Scale.X, this.sprite.Scale.Y); }
        }

        public FixVec2 CollisionEllipseRadius
        {
            // Scales the sprite's collision radius by the virtual Scale, so an override of Scale
            // also changes collision: radius (10, 4) at scale (2, 0.5) gives (20, 2).
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return new FixVec2(sprite.CollisionRadius.X*Scale.X, sprite.CollisionRadius.Y*Scale.Y); }
        }

        public FixEllipse_s CollisionEllipse
        {
            // The centre uses the same plane-Y-minus-weighted-Z formula as Bounds, but stays in
            // level units with no pixel conversion.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return new FixEllipse_s(sprite.GameplayPlanePosition.X, sprite.GameplayPlanePosition.Y - sprite.Position.Z*Constants.groundPlaneWeightZ, CollisionEllipseRadius.X, CollisionEllipseRadius.Y);}
        }
            
        public virtual bool IgnoreDynamicWalls
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return false;}
        }

        public virtual bool CollidesWithBackground
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return true;}
        }

        public virtual Zone_s CollisionZone
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return rectangle_drawstyle.zone_from_colrect_cooldown(sprite.spriteRef.spriteBoxesRef.spriteBoxes.collision); }
        }

        /// <summary>
        /// Sticky: the getter only ORs into it, so once it has been true, IsBelowZero keeps
        /// returning true.
        /// </summary>
        private bool storedIsBelowZero = false;
        public bool IsBelowZero
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // With Game.FPS at 60 this is 6, so each object gets one slot in every six input
                // frames.
                const int frameNumberBelowZeroCheckInterval = Game.FPS / 10;
                // uid 0 is used as is and every other uid is shifted by one, so with an interval
                // of 6 both uid 0 and uid 5 fall on frames where inputFrameNumber % 6 is 0. Bounds
                // is only evaluated for a Character, and only when the slot test fails.
                bool ret = (((uid + (uid == 0 ? 0 : 1)) % frameNumberBelowZeroCheckInterval) == (Game.inputFrameNumber % frameNumberBelowZeroCheckInterval) || ((this is Character) && !Bounds.IsInGroundClipArea));
                bool ret2 = storedIsBelowZero || ret; //on doit cacher au moins une seconde les fantomes des perso : car ils sortent de tt les zones de clip : champions riply - eva
                storedIsBelowZero = ret2;
                return ret2;
            }
        }
         

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void play_quake(Fix a_amplitude)
        {
        }

        /// <summary>
        /// Moves the sprite directly, with no collision or freeze check; the base update uses the
        /// vector overload with speed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void translate(Fix dx, Fix dy, Fix dz)
        {
            this.sprite.Position.X += dx;
            this.sprite.Position.Y += dy;
            this.sprite.Position.Z += dz;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void translate(FixVec3 offset)
        {
            this.sprite.Position.X += offset.X;
            this.sprite.Position.Y += offset.Y;
            this.sprite.Position.Z += offset.Z;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void update_animation(bool a_start_from_zero = true)
        {
            this.sprite.update_animation(a_start_from_zero);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void update_animation(Fix a_frame_offset, bool a_start_from_zero = true)
        {
            this.sprite.update_animation(a_frame_offset, a_start_from_zero);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void setup_wwise_before_post_event()
        {
            // Replaces Game's shared sound setup data with a fresh instance holding this object's
            // team, player and a zero max hit count, so it has to run right before the sound is
            // posted; a later call from any object overwrites it.
            Game.tempSetupWWiseData = new SetupWWiseData();
            Game.tempSetupWWiseData.player_one_ally_index = this.teamId;
            Game.tempSetupWWiseData.sfx_player_id = this.playerId;
            Game.tempSetupWWiseData.max_hit_enemy_count = 0;
        }

        /// <summary>
        /// Only ever sets the flag, never clears it, and does nothing once it is true, so the
        /// caller's field keeps the first frame either test below passed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void update_had_entered_the_screen_once(ref bool hadEnteredTheScreenOnce)
        {

            if(!hadEnteredTheScreenOnce)
            {
                var charBounds = this.Bounds;
                // The bounds are shifted by minus half their height to test the collision plane;
                // the camera rectangle is the game size placed at the negated temporary camera
                // position.
                var charCollisionPlaneBounds = charBounds.Translated(0, charBounds.Height/(-2));
                var screenSpacePositionTempCam = Game.instance.level.screenSpacePositionTempCam;
                var cameraBounds = new BoundingBox2d_s(-screenSpacePositionTempCam.X, -screenSpacePositionTempCam.Y, Constants.gameWidth.IntValue, Constants.gameHeight.IntValue);
                
                // An object whose MinZ lies more than its own height past the camera top also
                // counts as entered; with a camera top of 0 and a height of 80, the threshold is
                // 80.
                var cameraMaxZ = cameraBounds.Top + charBounds.Height;
               
                if (charCollisionPlaneBounds.Bottom < cameraBounds.Bottom)
                {
                    hadEnteredTheScreenOnce = true;
                }
                else if(charBounds.MinZ > cameraMaxZ)
                {
                    hadEnteredTheScreenOnce = true;
                }
            }
         }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void increase_combo_just_hit(PhysicalObjectBase attacker)
        {
            // Only Character attackers are credited; any other attacker, including null, leaves
            // everything unchanged, because the as-cast yields null.
            var attackerCharacter = attacker as Character;
            if(attackerCharacter != null)
            {
                var curComboId = attackerCharacter.CharacterState.curAttackComboStep;
                var bonusComboId = attackerCharacter.CharacterState.curAttackBonus;

                var comboManager = attackerCharacter.CharacterState.attackComboCounter;
                if (comboManager != default(TimedComboData))
                {
                    comboManager.hitCount++;
                }

                if(bonusComboId != default(AttackBonusData))
                {
                    // The step index is checked against stepEnd, so with stepEnd {false, true},
                    // step 1 adds a combo hit while step 2 is skipped instead of throwing.
                    if (curComboId < bonusComboId.stepEnd.Length)
                    {
                        if(bonusComboId.stepEnd[curComboId])
                        {
                            attackerCharacter.CharacterState.curAttackHitCountForCombo++;
                        }
                    }
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void internal_add_more_buffs_to_dynamic_list(List<int> dynamicBuffIdList)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void add_current_bonuses_to_target_dynamic_bonuses(PhysicalObjectBase target)
        {
            if (_tempBonusCountById == null)
            {
                _tempBonusCountById = new Dictionary<int, int>();
            }

            // Cleared on every call because the dictionary is reused per thread; the forwarding
            // call must not reenter this method on the same thread, since a Clear during the
            // foreach would make the enumerator throw.
            _tempBonusCountById.Clear();

            // The base hook adds nothing, so only subclasses that override it forward any bonuses.
            this.internal_add_more_buffs_to_dictionary(_tempBonusCountById, SurvivalBuffEnum.none);

            foreach(var kvp in _tempBonusCountById)
            {
                // Entries keyed by the id of Constants.noBonus are dropped; every other id is
                // forwarded with its accumulated count.
                if(kvp.Key != Constants.noBonus.steamApiId)
                {
                    PowerupCardPanelKiosk.AddDynamicBuffsToPowerupTarget(target, kvp.Key, kvp.Value);
                }
            }
        }


        /// <summary>
        /// Keys are bonus ids and values are counts; the defaults describe a single non-survival
        /// contribution with no specific pickup.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void internal_add_more_buffs_to_dictionary(Dictionary<int, int> bonusCountById, SurvivalBuffEnum survivalBuffOrigin, bool isSurvival = false, int packagedSurvivalCount = 1, PickupInstance specificPickup = null)
        {
            //used by Projectiles, PickupInstance and so on
        }
    }
}
