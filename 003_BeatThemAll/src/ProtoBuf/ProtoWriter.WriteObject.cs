using System;

namespace ProtoBuf {
    /// <summary>
    /// protobuf-net 2.4.4 writes a nested object by model key (WriteObject(value, int key, writer));
    /// StandaloneTypeModel names the type instead. The value goes in a sub-item written by the
    /// writer's model.
    /// </summary>
    public static class ProtoWriterWriteObjectExtension {
        extension(ProtoWriter) {
            public static void WriteObject(object value, Type type, ProtoWriter writer) {
                var token = ProtoWriter.StartSubItem(value, writer);
                writer.Model.Serialize(writer, value);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }
}
