/*
 * Describes a robot animation as data: a named clip with a duration in frames, AI selection fields
 * and one keyframe track per part. Keyframes come in several kinds: position keys, hit keys, shake
 * keys and function keys. Each kind reports its interpolation through CurveKeyType, where hit keys
 * are linear and shake and function keys are constant.
 */
using System;

using CommonLib;

using static CommonLib.math;

namespace BeatThemAll.Gameplay
{
    public sealed class RobotAnimation : INamed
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

        /// <summary>
        /// One track per robot part. The robot instance reads track 0 as the body's and each part
        /// reads the track at its own part id.
        /// </summary>
        [Tag( 2)] public PartAnimation[] partAnimArray;

        /// <summary>
        /// Length in frames; the robot instance treats the clip as finished once its frame counter
        /// reaches this value.
        /// </summary>
        [Tag( 3)]
        [Drag( 1, 1, 1000)]
        public int duration;

        [Tag( 4)] public ComparisonEnum aiPhaseComparison;
        [Tag( 5)] public int aiPhaseId;
        [Tag( 6)] public int aiWeight;
        public System.Collections.Generic.List<string> Footstep_frames;

		public class Keyframe : IKeyframe
		{
			private int time;
            [Tag( 1)] public int Time
			
			{
				get
				{
					return time;
				}

				set
				{
					time = value;
				}

			}
            [Tag(2)] public CurveKeyTypeEnum type;
            public int Fx_index;
            public FixVec3 Position;
            public FixVec3 Scale;
            public FixVec3 Euler;

            /// <summary>
            /// Base keys return their stored type; the subclasses that override this ignore the
            /// stored type field.
            /// </summary>
            public virtual CurveKeyTypeEnum CurveKeyType
            {
                get
                {
                    return type;
                }
			}
			[Tag(3)]
			public sealed class PosKey : Keyframe
			{
				[Tag( 1)]
                [Drag( 0.005f, 0, 0)]
				public FixVec3 position;
				[Tag( 2)] public Fix curveHeight; // when the previous keyframe and this keyframe are hits, we can create a curve in y
			}

            [Tag(4)]
            public sealed class HitKey : Keyframe
            {
                [Tag( 1)]
                [Tooltip( "Index in the hitArray, -1 for no hit" )]
                public int hitId;

                // The positions and hard limits for edge, depth, up and down.
                [Tag( 2)]
                public Fix addLeft;
                [Tag( 3)]
                public Fix addRight;
                [Tag( 4)]
                public Fix addDepthBack;
                [Tag( 5)]
                public Fix addDepthFront;

                /// <summary>
                /// Hit keys always interpolate linearly, whatever type is stored.
                /// </summary>
                public sealed override CurveKeyTypeEnum CurveKeyType
                {
                    get
                    {
                        return CurveKeyTypeEnum.linear;
                    }
                }
            }

            [Tag(5)]
            public sealed class Shake : Keyframe
            {
                /// <summary>
                /// Shake keys always switch without blending.
                /// </summary>
                public sealed override CurveKeyTypeEnum CurveKeyType
                {
                    get
                    {
                        return CurveKeyTypeEnum.constant;
                    }
                }
            }

            [Tag(6)]
            public sealed class Function : Keyframe
            {
                [Tag(1)]
                [CanBeNull]
                public FunctionData function;

                // this key is always switched
                public sealed override CurveKeyTypeEnum CurveKeyType
                {
                    get
                    {
                        return CurveKeyTypeEnum.constant;
                    }
                }
            }

        }
        public sealed class PartAnimation
        {
            [Tag(1)] public string partName;
            /// <summary>
            /// The robot instance finds the active key in this array by frame through
            /// MathInt.GetClampedIndexBeforeOrEqualTo.
            /// </summary>
            [Tag(2)] public Keyframe[] keyframeArray;
		}
    }
}
