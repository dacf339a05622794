/*
 * Runs a fixed pool of sprite particles. The constructor allocates every slot once, and
 * create_particle claims the first slot whose life is 0. update moves the live particles, applies
 * their behavior and drains their life, then add_sprites_to_drawing_context queues the live ones
 * for drawing. A life of 0 is the only marker of a free slot, so clear frees the whole pool
 * without allocating.
 */
using CommonLib;
using Microsoft.Xna.Framework.Graphics;
using BeatThemAll.Gameplay;
using BoundingBox3d_s = CommonLib.FixBoundingBox3d_s;
using BeatThemAll.MetaGame;
using static BeatThemAll.Gameplay.PhysicalObjectBase;

namespace BeatThemAll
{
	public sealed class AnimatedParticlesManager
	{
		public enum FadeEnum
		{
			none,
			fadeIn,
			fadeOut,
			fadeInOut,
			blinkOut,
			count
		}

		public enum BehaviorEnum
		{
			none,
			bounce,
			leaves,
			fireFly,
			count
		}

		public enum BlendEnum
		{
			colorize,
			colorAdditive,
			colorizePremult,
			replace,
			replaceAdditive,
			multiply,
			premultiply,
			count
		}

		public sealed class ParticleSprite : AnimatedSprite
		{
			public bool onGameplayPlane;
			/// <summary>
			/// life counts down on each update and 0 marks the slot free; lifeMax keeps the
			/// starting value.
			/// </summary>
			public int life, lifeMax;
			public FadeEnum fadeType;
			public BlendEnum colorize;
			public Vec2 scale;
			public Color_s color;
			public Vec3 velocity;
			public BehaviorEnum behavior;
			public float simSpeed, angle;
			public bool alignToVel;

			public float dt_reminder;

			public sealed override void draw ( RenderStyleEnum s, bool uiDraw = false )
			{
				// A renderStyle of 0 draws in every pass; any other value draws only in the
				// matching pass.
				if ( renderStyle != 0 && s != renderStyle )
					return;

				if ( IsCulled )
					return;

				this.set_transformation ();
				this.internal_draw ( scale, color, dimension.spriteData, emissive );
			}

			/// <summary>
			/// Interpolates by height: z = 0 gives gameplayDepth minus gameplayPlaneInterval, and z
			/// = ChallengeTotalHeight gives gameplayDepth.
			/// </summary>
			public float ZPlane => MetaGame.GameGlobals.gameplayDepth - MetaGame.GameGlobals.gameplayPlaneInterval * ( 1 - (float)position.z / Camera.ChallengeTotalHeight );

			/// <summary>
			/// Only gameplay-plane particles are culled, either when the camera's scene z is below
			/// the rounded plane or when it equals the plane while the particle sits at ground
			/// height.
			/// </summary>
			public bool IsCulled => onGameplayPlane && ( Camera.currentCameraSceneZ < Math.RoundToPixel ( ZPlane )
				|| CommonLib.Math.is_equal_approx ( Camera.currentCameraSceneZ, Math.RoundToPixel ( ZPlane ) ) && position.z < CommonLib.Math.epsilon );

			public void set_color ( Color_s c, BlendEnum b )
			{
				switch ( b )
				{
				case BlendEnum.colorize: color = c; break;
				case BlendEnum.colorAdditive:
					color.r = BlendingManager.ColorAdditiveSrcAlpha[c.r];
					color.g = BlendingManager.ColorAdditiveSrcAlpha[c.g];
					color.b = BlendingManager.ColorAdditiveSrcAlpha[c.b];
					color.a = BlendingManager.ColorAdditiveSrcAlpha[c.a];
					break;
				// These modes scale each channel by 1/127, so 127 becomes 1 and 0 stays 0.
				// multiply and premultiply match no case and keep the current color, which
				// create_particle sets to White first.
				case BlendEnum.colorizePremult: case BlendEnum.replace: case BlendEnum.replaceAdditive:
					color.r = (fp)( c.r / 127.0 );
					color.g = (fp)( c.g / 127.0 );
					color.b = (fp)( c.b / 127.0 );
					color.a = (fp)( c.a / 127.0 );
					break;
				}
			}

			public void set_animation ( int a = -1 )
			{
				base.set_animation (); // Ignore animationID here and take a random, we have no use for it anyway.
			}
		}

		public ParticleSprite[] animatedSprites;

		public AnimatedParticlesManager ( int maxCount )
		{
			// Slots are allocated only here and reused afterwards; a maxCount of 0 gives a pool in
			// which create_particle never finds a slot.
			animatedSprites = new ParticleSprite[maxCount];
			for ( int i = 0; i != maxCount; ++i )
				animatedSprites[i] = new ParticleSprite ();
		}

		public void clear ()
		{
			int i = 0;
			while ( i != animatedSprites.Length )
				animatedSprites[i++].life = 0;
		}

		public void create_particle ( FadeEnum fadeType, ref AssetRef_s<AnimatedSpriteData> sprite, int life, int animationId, Vec3 position, Vec2 scale, float direction, Vec3 speed, bool randomizeAngle, Color_s color, BlendEnum blendMode, int renderLayer )
		{
			if ( sprite.IsNull || life == 0 )
				return;

			ParticleSprite p = null;
			// Linear scan for the first free slot; when the pool is full the request is dropped
			// without notice.
			for ( int i = 0; i != animatedSprites.Length; ++i )
			{
				if ( animatedSprites[i].life == 0 )
				{
					p = animatedSprites[i];
					break;
				}
			}
			if ( p == null )
				return;

			p.reset ();
			p.fadeType = fadeType;
			p.dimension = new AssetRef_fh<AnimatedSpriteData> ( ref sprite );
			p.animationId = animationId;

			p.schedulerId = renderLayer;
			p.onGameplayPlane = false;
			p.position = position;
			p.scale = scale;

			p.angle = direction;
			p.color = Color_s.White;
			p.simSpeed = 1;
			// Particles always start with behavior none and simSpeed 1, so the other branches in
			// update run only after a caller changes these fields.
			p.behavior = BehaviorEnum.none;
			p.alignToVel = false;
			p.life = p.lifeMax = life;

			p.velocity = speed;
			p.scale = scale;
			if ( randomizeAngle )
				p.angle = Sound.random_float ();

			p.set_color ( color, blendMode );
			p.colorize = blendMode;
		}

		public void update ( float dt )
		{
			foreach ( var sprite in animatedSprites )
			{
				if ( sprite.life <= 0 )
					continue;

				sprite.position += sprite.velocity * dt * 30;
				switch ( sprite.behavior )
				{
				case BehaviorEnum.bounce:
					sprite.z += sprite.velocity.z * dt * 50f;
					if ( sprite.z <= 0 )
					{
						sprite.z = 0;
						// Each landing keeps 30% of the vertical speed reversed and 40% of the
						// horizontal, so velocity.z -10 becomes 3; doubling simSpeed drains life
						// and animation faster after each bounce.
						sprite.velocity.z = -sprite.velocity.z * 0.3f;
						sprite.velocity.x *= 0.4f;
						sprite.velocity.y *= 0.4f;
						sprite.simSpeed *= 2;
					}
					break;
				case BehaviorEnum.leaves:
					sprite.z += sprite.velocity.z * dt * 50;
					// Leaves rest on a floor at z = 15 and lose 1% of horizontal speed per update;
					// once abs(x)+abs(y) drops below 0.1, vertical speed is forced downward so
					// they settle.
					if ( sprite.z <= 15 )
					{
						sprite.z = 15;
						sprite.velocity.z = -sprite.velocity.z * 0.3f;
					}
					sprite.velocity.x *= 0.99f;
					sprite.velocity.y *= 0.99f;
					if ( System.Math.Abs ( sprite.velocity.x ) + System.Math.Abs ( sprite.velocity.y ) < 0.1f )
						sprite.velocity.z = -System.Math.Abs ( sprite.velocity.z );
					break;
				case BehaviorEnum.fireFly:
					// Moves by raw velocity without dt, and simSpeed follows the horizontal speed, at least
					// 1 so that life runs out.
					sprite.z += sprite.velocity.z;
					// While rising, speed drops by 0.01 per update until it turns, and then a new
					// downward speed is drawn; while falling it climbs back by a small random step
					// and gets a new upward speed at 0.
					if ( sprite.velocity.z > 0 )
					{
						sprite.velocity.z -= 0.01f;
						if ( sprite.velocity.z <= 0 )
							sprite.velocity.z = -1f + Sound.random_float ();
					}
					else
					{
						sprite.velocity.z += 0.005f + Sound.random_float () * 0.01f;
						if ( sprite.velocity.z >= 0 )
							sprite.velocity.z = 1f + Sound.random_float () * 2;
					}
					if ( sprite.position.x < 0 || sprite.position.x > Camera.DefaultRenderWidth )
						sprite.velocity.x = -sprite.velocity.x;
					if ( sprite.position.y < 0 || sprite.position.y > Camera.DefaultRenderHeight )
						sprite.velocity.y = -sprite.velocity.y;
					sprite.simSpeed = System.Math.Max ( 1f, System.Math.Abs ( sprite.velocity.x ) );
					break;
				default:
					sprite.z += sprite.velocity.z * dt * 50;
					break;
				}
				// The int cast truncates, so simSpeed 1.5 drains 1 per update without fade and 4
				// with fade; life is then clamped at 0 so the slot reads as free.
				if ( sprite.fadeType != FadeEnum.none )
					sprite.life -= (int)( sprite.simSpeed * 3 );
				else
					sprite.life -= (int)sprite.simSpeed;
				if ( sprite.life < 0 )
					sprite.life = 0;
				if ( !sprite.dimension.is_null () )
					sprite.update_animation ( sprite.simSpeed );
			}
		}

		public void add_sprites_to_drawing_context ( bool gameplayPlane = false, bool includeText = false )
		{
			foreach ( var sprite in animatedSprites )
				if ( sprite.life > 0 && sprite.onGameplayPlane == gameplayPlane )
					GameGlobals.add_to_draw_list ( sprite );
		}
	}
}
