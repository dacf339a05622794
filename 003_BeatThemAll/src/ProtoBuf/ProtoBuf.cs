/*
 * Declares SerializationContext, which carries a frozen flag and a single static default instance
 * that is exposed inside the assembly through Default. Also declares SubItemToken, a struct
 * wrapping one int value that only code in the same assembly can create or read.
 */
using MethodImpl = System.Runtime.CompilerServices.MethodImplAttribute;
using MethodImplOptions = System.Runtime.CompilerServices.MethodImplOptions;

namespace ProtoBuf {
    public sealed class SerializationContext {
        private bool frozen;
        private static readonly SerializationContext @default;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Freeze() { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static SerializationContext() { }

        internal static SerializationContext Default { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SerializationContext() { }
    }
    

    public struct SubItemToken {
        internal readonly int value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal SubItemToken(int value) { }
    }
}
