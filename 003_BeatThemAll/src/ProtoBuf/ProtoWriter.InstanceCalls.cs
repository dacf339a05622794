/*
 * Forwards instance-style writer calls to protobuf-net's static ProtoWriter methods, passing the
 * receiving writer as the last argument.
 */
namespace ProtoBuf {
    /// <summary>
    /// The instance-style calls of StandaloneTypeModel.Retail.iOS.cs (writer.WriteInt32(x)) on
    /// protobuf-net 2.4.4's static writer methods.
    /// </summary>
    public static class ProtoWriterInstanceCallsExtension {
        /// <summary>
        /// A C# extension block: each member becomes callable on any ProtoWriter instance and adds
        /// nothing beyond reordering arguments.
        /// </summary>
        extension(ProtoWriter writer) {
            public void WriteFieldHeader(int fieldNumber, WireType wireType) => ProtoWriter.WriteFieldHeader(fieldNumber, wireType, writer);
            public void WriteInt32(int value) => ProtoWriter.WriteInt32(value, writer);
            public void WriteUInt32(uint value) => ProtoWriter.WriteUInt32(value, writer);
            public void WriteSingle(float value) => ProtoWriter.WriteSingle(value, writer);
            public void WriteBoolean(bool value) => ProtoWriter.WriteBoolean(value, writer);
            public void WriteString(string value) => ProtoWriter.WriteString(value, writer);
        }
    }
}
