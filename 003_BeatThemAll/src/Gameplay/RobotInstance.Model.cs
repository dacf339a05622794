using CommonLib;
using Microsoft.Xna.Framework;

namespace BeatThemAll.Gameplay
{
	/// <summary>
	/// The values that the serializer (StandaloneTypeModel.cs) writes with a robot, its joints and
	/// their effects.
	/// </summary>
	public sealed partial class RobotInstance
	{
		public PhysicalObjectBase Base;
		public Color_s Color;

		public partial class JointFx
		{
			public FixBoundingBox3d_s BoundingBox;
			public FixVec3 Position;
			public FixVec3 Scale;
			public Quaternion Rotation;
			public FixVec3 PivotPosition;
			public CommonLib.Matrix4x4 WorldMatrix;
		}
	}

	public sealed partial class RobotJointInstance
	{
		public PhysicalObjectBase Base;
	}
}
