using ProtoBuf;

namespace CommonLib;

/// <summary>
/// X.MssWrite(value, writer): StandaloneTypeModel's writers hand a nested value on to the Write
/// overload for its type (StandaloneTypeModel.MssWrite).
/// </summary>
public static class MssWriteExtension
{
    extension<T>(T)
    {
        public static void MssWrite(T value, ProtoWriter writer) => StandaloneTypeModel.MssWrite(value, writer);
    }
}
