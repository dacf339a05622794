/*
 * Holds the authored settings of a robot: its parts, the joints that link them, its animations,
 * shock and shake timings, driver choices, swap rules and the hits its legs can deal. Robot
 * instances read the part and joint arrays by index, so their order matters.
 */
using System.Linq;

using CommonLib;

using static CommonLib.math;

namespace BeatThemAll.Gameplay
{
    [ProtoRoot(false)]
    [EditableAsset("Robot", "robot_", "Objects")]
    public sealed class RobotData
    {

        [Tooltip( "body, left leg, right leg" )]
        [Tag(1)] public RobotPartData[] partArray;

        [Tooltip( "To link legs to the body" )]
        [Tag( 2)] public RobotJointData[] jointArray;

        [Tag( 3)] public RobotAnimation[] animationArray;

        [Tooltip( "How long it take for the shock to traverse the joint" )]
        [Tag( 4)] public int shockDuration;
        [Tooltip( "How long it take for the joint shake to settle out" )]
        [Tag( 13)] public int shakeDuration;

        [Tag( 5)] public AssetRef_s<CharacterData>[] potentialDriverCharacterArray;

        [Tooltip( "Where in the level wwe drop the driver" )]
        [Tag( 6)]
        public FixVec3 driverDropOff;

        [Tooltip("Healing the driver. Per frame")]
        [Tag( 11)] public Fix healLife;

        [Tag(8)] public string seatPartName;
        [Tag(9)] public FixVec3 seatPosition;

        [Tooltip( "Time it takes to jump from ground to seat (or vice versa)" )]
        [Tag( 10)] public int swapTime;

        [Tooltip( "All the possible hits used by the legs" )]
        [Tag( 12)] public CharacterData.Hit[] hitArray;

        [Tooltip("Cooldown between swaps, in seconds.\nIf < 0, no swaps until the driver is dead.")]
        [Tag(15)] public Fix swapCooldown;


        [Tooltip("Damage multiplier to the driver when you hit the robot")]
        [Tag(16)] public Fix hitDamageFactor;


        public sealed class RobotPartData : INamed
        {
			private string name;
            [Tag( 1)]
            public string Name
			
			{
				get
				{
					return name;
				}

				set
				{
					name = value;
				}

			}

			[Tag( 2)] public AssetRef_s<AnimatedSpriteData> spriteData;

			/// <summary>
			/// Starting life of the part instance, also reported as its maximum life.
			/// </summary>
			[Tag( 3)] public int life;

            [Tag(4)]
            public bool flipX;

            public FixVec3 Position;
            [Tag(5)] public string Parent;
            [Tag(6)] public string Sound_material;

		}
        public sealed class RobotJointData
        {
			[Tag(2)] public string startPartName;
			[Tag(1)] public FixVec3 startOffset;
			/// <summary>
			/// The robot instance uses this name both to find a joint and to read the matching hit
			/// position from the body sprite.
			/// </summary>
			[Tag(4)] public string endPartName;
			/// <summary>
			/// Added to the body's hit position before the result is flipped by facing direction.
			/// </summary>
			[Tag(3)] public FixVec3 endOffset;

            /// <summary>
            /// Sprite asset for the joint; its frame count sets how many ticks shock and shake
            /// effects take before returning to animation 0.
            /// </summary>
            [Tag( 5)] public AssetRef_s<AnimatedSpriteData> joint;

            [Tag( 8)] public bool flipX;

			[Tag( 6)] public int jointCount;

			[Tooltip( "To give an S shape" )]
            [Tag( 7)] public Fix curvature;

            public int Index_a;
            public int Index_b;


		}
    }
}
