using System;

using MethodImpl = System.Runtime.CompilerServices.MethodImplAttribute;
using MethodImplOptions = System.Runtime.CompilerServices.MethodImplOptions;

namespace CommonLib {
    /// <summary>
    /// Each helper takes the array by ref, so it can hand the caller a different array object.
    /// </summary>
    public static class array {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void remove_at<T>(ref T[] array, int index) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ensure_capacity<T>(ref T[] array, int capacity) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void resize<T>(ref T[] array, int size) { }
    }

    /// <summary>
    /// Copies of this struct share one _array until one of them replaces the reference, so element
    /// changes made through one copy show in the others.
    /// </summary>
    public struct ArrayDictionary<T> where T : class {
        /// <summary>
        /// Tag numbers are per type: Entry below also uses 1 without a clash.
        /// </summary>
        [Tag(1)]
        public Entry[] _array;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ArrayDictionary(int capacity) { }
        public T this[int key] { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
        public int Count { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public struct Entry {
            [Tag(1)]
            public T value;
        }
    }

    /// <summary>
    /// Only Path is tagged, so strongRef and version stay out of saved data. Because this is a
    /// struct, every copy holds its own strongRef.
    /// </summary>
    public struct AssetRef_s<T> : INamed where T : class {
        private string path;
        private T strongRef;
        private uint version;

        [Tag(1)]
        public string Path { [MethodImpl(MethodImplOptions.NoInlining)] set { }  }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AssetRef_s(string path) { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void preload() { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void internal_load() { }
        public bool IsNull { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public bool IsNotNull { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public string Name { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void nullify() { }
    }

    public struct AssetRefOrInline_s<T> where T : class {
        [Tag(1)]
        public AssetRef_s<T> assetRef;

        /// <summary>
        /// Tagged apart from assetRef, so saved data can hold a path, an inline asset, or both.
        /// </summary>
        [CanBeNull]
        [Tag(2)]
        public T asset;

        public T Value { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public T ValueOrNull { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public bool IsNull { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public bool IsNotNull { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }

    /// <summary>
    /// AllowMultiple = false allows one tag per member. Inherited = true carries a class-level tag
    /// down to subclasses.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public sealed class TagAttribute : Attribute {
        public readonly int tag;
        public readonly string displayName;
        public readonly bool yaml;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TagAttribute(int tag, string displayName = null, bool yaml = true) { }
    }

    /// <summary>
    /// Inherited = false: a derived type is not a root unless it carries its own ProtoRoot.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, Inherited = false, AllowMultiple = false)]
    public sealed class ProtoRootAttribute : Attribute {
        public readonly bool reference;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProtoRootAttribute(bool reference = false) { }
    }

    /// <summary>
    /// No AttributeUsage here, so the defaults apply: any target, at most once per target, and
    /// inherited.
    /// </summary>
    public sealed class AssemblyProtoReflectionAttribute : Attribute {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AssemblyProtoReflectionAttribute() { }
    }
}
