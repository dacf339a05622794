/*
 * Identifies a machine by an id string together with the kind of identity it came from.
 */
using System.Runtime.CompilerServices;

namespace CommonLib
{
	public partial struct MachineId_s : System.IEquatable<MachineId_s>
	{
		[Tag(1, null, true)]
		public string machineId;

		[Tag(2, null, true)]
		public MachineId_s.Kind kind;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MachineId_s(string id, MachineId_s.Kind idKind)
		{

		}

		/// <summary>
		/// Two ids are equal only when both the string (ordinal ==) and the kind match. GetHashCode
		/// combines the same pair, so equal values hash alike.
		/// </summary>
		public bool Equals(MachineId_s other) => machineId == other.machineId && kind == other.kind;

		public override bool Equals(object obj) => obj is MachineId_s other && Equals(other);

		public override int GetHashCode() => System.HashCode.Combine(machineId, kind);

		public enum Kind
		{

			Undefined = 0,

			MobileVendor = 1,

			EOS = 2
		}
	}
}
