/*
 * Editable asset for a projectile: its sprite and optional hit, lifetime and hit pacing, collision
 * and background-collision behaviour, vertical or depth oscillation, seek-and-pause and
 * start-of-flight seeking, plus a function run after enough kills and a projectile spawned on hit.
 * It holds data only.
 */
using CommonLib;

namespace BeatThemAll.Gameplay
{
    [ProtoRoot(false)]
    [EditableAsset("Projectile", "projectile_", "Objects")]
    public sealed class ProjectileData
    {
        [Tag(1, null, true)]
        public AssetRef_s<AnimatedSpriteData> spriteRef;
        /// <summary>
        /// Marked CanBeNull, so a projectile may carry no hit at all, and readers must check before
        /// using it.
        /// </summary>
        [Tag(2, null, true)]
        [CanBeNull]
        public CharacterData.Hit hit;
        [Tag(3, null, true)]
        public int duration;
        [Tag(4, null, true)]
        public Fix hitBoxHalfDepth;
        [Tag(5, null, true)]
        public int timeBetweenHits;
        [Tag(6, null, true)]
        public bool friendlyFire;
        /// <summary>
        /// Defaults to false; the name matches the UpdateWhenFreeze property on PhysicalObjectBase,
        /// whose base getter also returns false.
        /// </summary>
        [Tag(7, null, true)]
        public bool updateWhenFreeze = false;
        [Tag(8, null, true)]
        public bool teleportInFrontWhenHitting;
        [Tag(9, null, true)]
        public ProjectileTypeEnum type;
        [Tag(10, null, true)]
        public bool noCollision;
        [Tag(31, null, true)]
        public bool overrideDestroyOnBackgroundCollision;

        [Tag(11, null, true)]
        public AssetRef_s<FeedbackData> destroyOnBackgroundCollisionFeedback;
        [Tag(12, null, true)]
        public bool hitFeedbackOnProjectile;

        [Tag(13, null, true)]
        [Tooltip("0 to disable")]
        public Fix verticalOscillationAmplitude;

        [Tag(14, null, true)]
        [Drag(0.1f, 0.1f, 30, 1)]
        [Tooltip("In cycle/second (Hz)")]
        public Fix veritcalOscillationFrequency;


        [Tag(18, null, true)]
        [Tooltip("Will smoothly 'bounce' off the playfield collisions, in depth.\nNot compatible with the Seed&Pause behavior.")]
        public bool depthOscillation;

        [Tag(27, null, true)]
        [Tooltip("The direction in which the projectile starts.")]
        public bool depthOscillationStartTowardCamera;

        [Tag(28, null, true)]
        [Drag(0.1f, 0.1f, 30, 1)]
        [Tooltip("In cycle/second (Hz)")]
        public Fix depthOscillationFrequency;

        [Tag(15, null, true)]
        [Tooltip("Will go straight at the target and pause and repeat.\nNot compatible with the depth oscillation behavior.")]
        public bool seekAndPause;

        [Tag(16, null, true)]
        [Drag(1, 0, 1000, 1)]
        [Tooltip("seekTime + pauseTime must be > 0 for seekAndPause to work.")]
        public int seekTime;

        [Tag(17, null, true)]
        [Drag(1, 0, 1000, 1)]
        [Tooltip("seekTime + pauseTime must be > 0 for seekAndPause to work.")]
        public int pauseTime;

        [Tag(25, null, true)]
        [Drag(0.01f, 0, 1, 1)]
        [Tooltip("0: no seek when the projectile is fired.\n1: maximum seek angle.")]
        public Fix startSeekMaxAngle;

        [Tag(29, null, true)]
        public Fix startSeekMinSpeedX;

        /// <summary>
        /// Null by default; enemyKilledCountForFunction holds the kill count paired with it.
        /// </summary>
        [Tag(22, null, true)]
        [CanBeNull]
        public FunctionData enemiesKilledFunction = null;
        [Tag(23, null, true)]
        public int enemyKilledCountForFunction;

        /// <summary>
        /// Typed as a reference to ProjectileData itself, so one projectile asset can name another,
        /// or itself, to spawn on hit; swpawnProjectileFeedback is the feedback stored alongside
        /// it.
        /// </summary>
        [Tag(24, null, true)]
        public AssetRef_s<ProjectileData> projectileToSpawnWhenHit;

        [Tag(30, null, true)]
        public AssetRef_s<FeedbackData> swpawnProjectileFeedback;
    }
}
