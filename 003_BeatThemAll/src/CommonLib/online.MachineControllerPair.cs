/*
 * Gives MachineControllerPair value equality: two pairs are equal when their machineId and
 * controllerId match, and the hash combines the same two fields.
 */
namespace CommonLib
{
    public sealed partial class online
    {
        public sealed partial class MachineControllerPair
        {
            public bool Equals(MachineControllerPair other)
                => other is not null && machineId.Equals(other.machineId) && controllerId == other.controllerId;

            public override bool Equals(object obj) => Equals(obj as MachineControllerPair);

            public override int GetHashCode() => System.HashCode.Combine(machineId, controllerId);
        }
    }
}
