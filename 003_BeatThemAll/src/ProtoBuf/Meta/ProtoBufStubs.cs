/*
 * Writes an object to a stream. The public Serialize overload creates a ProtoWriter over the
 * destination, using a model looked up from the value's runtime type, and passes it to
 * SerializeCore. SerializeCore calls the abstract keyed Serialize with key -1, and the writer is
 * then closed. Subclasses of TypeModel supply the keyed Serialize and Deserialize, so they decide
 * how the top-level value is actually encoded. BasicList, MutableList and the nested Node declare
 * a list whose node keeps an object array alongside a separate length.
 */
using System;

using MethodImpl = System.Runtime.CompilerServices.MethodImplAttribute;
using MethodImplOptions = System.Runtime.CompilerServices.MethodImplOptions;

namespace ProtoBuf.Meta {
    internal partial class BasicList : System.Collections.IEnumerable {
        private static readonly BasicList.Node nil;
        protected BasicList.Node head;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyTo(System.Array array, int offset) { }
        public int Count { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BasicList() { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static BasicList() { }

        public partial struct NodeEnumerator : System.Collections.IEnumerator {
            private int position;
            private readonly BasicList.Node node;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal NodeEnumerator(BasicList.Node node) { }
            [MethodImpl(MethodImplOptions.NoInlining)]
            void System.Collections.IEnumerator.Reset() { }
            public object Current { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        }

        internal sealed class Node {
            private readonly object[] data;
            private int length;

            public int Length { [MethodImpl(MethodImplOptions.NoInlining)] get; }
            public object this[int index] { [MethodImpl(MethodImplOptions.NoInlining)] set
            { } }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void RemoveLastWithMutate() { }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void CopyTo(System.Array array, int offset) { }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal Node(object[] data, int length) { } // ctor
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void Clear() { }
        }
    }

    internal sealed class MutableList : BasicList {
        public object this[int index] { [MethodImpl(MethodImplOptions.NoInlining)] set
            { } }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveLast() { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear() { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MutableList() { }
    }

    public abstract class TypeModel {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal abstract void Serialize(int key, object value, ProtoWriter dest);
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal abstract object Deserialize(int key, object value, ProtoReader source);
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SerializeCore(ProtoWriter writer, object value) { Serialize(-1, value, writer); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Serialize(System.IO.Stream dest, object value)
        {
            // Nested objects (WriteObject) are written by the runtime model built from the tags.
            using var writer = ProtoWriter.Create(dest, CommonLib.huge.get_model(value.GetType()), null);
            SerializeCore(writer, value);
            // Close is called explicitly here. The using declaration still disposes the writer
            // when the method exits, including when SerializeCore throws and Close is never
            // reached.
            writer.Close();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Serialize(System.IO.Stream dest, object value, ProtoBuf.SerializationContext context) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void TestEnumerableListPatterns(TypeModel model, BasicList candidates, Type type) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal static void ThrowUnexpectedSubtype(Type expected, Type actual) { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal static void ThrowUnexpectedType(Type type) { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ThrowCannotCreateInstance(Type type) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected TypeModel() { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static TypeModel() { }
    }
}
