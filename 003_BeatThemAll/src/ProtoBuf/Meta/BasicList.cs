/*
 * Enumerates a BasicList from its head node.
 */
namespace ProtoBuf.Meta {
    internal partial class BasicList {
        public System.Collections.IEnumerator GetEnumerator() => new NodeEnumerator(head);

        public partial struct NodeEnumerator {
            /// <summary>
            /// A null node gives no items; otherwise positions 1 to node.Length succeed.
            /// </summary>
            public bool MoveNext() => node != null && ++position <= node.Length;
        }
    }
}
