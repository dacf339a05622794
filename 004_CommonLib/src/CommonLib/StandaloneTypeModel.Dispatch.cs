using System;
using System.Linq;
using System.Reflection;
using ProtoBuf;

namespace CommonLib;

public sealed partial class StandaloneTypeModel
{
    /// <summary>
    /// This model has no key table: the value's own type picks its Write overload.
    /// </summary>
    protected internal override void Serialize(int key, object value, ProtoWriter dest)
    {
        MssWrite(value, dest);
    }

    /// <summary>
    /// This model has only writers; reading goes through the runtime model built from the tags.
    /// </summary>
    protected internal override object Deserialize(int key, object value, ProtoReader source)
    {
        return huge.get_model(value.GetType()).Deserialize(source, value, value.GetType());
    }

    /// <summary>
    /// The Write overload for the value's runtime type, else for its static type.
    /// </summary>
    internal static void MssWrite<T>(T value, ProtoWriter writer)
    {
        var write = typeof(StandaloneTypeModel).GetMethods(BindingFlags.Static | BindingFlags.NonPublic)
            .Where(m => m.Name == nameof(Write) && m.GetParameters().Length == 2)
            .OrderBy(m => m.GetParameters()[0].ParameterType == typeof(T))
            .FirstOrDefault(m => m.GetParameters()[0].ParameterType == (value?.GetType() ?? typeof(T)) || m.GetParameters()[0].ParameterType == typeof(T));
        write?.Invoke(null, new object[] { value, writer });
    }
}
