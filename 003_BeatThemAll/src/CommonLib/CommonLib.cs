/*
 * Resolves assets by path only when they are first needed. AssetRef_s loads its asset on the first
 * Get or preload and keeps the result in its own strongRef field. AssetRefOrInline_s prefers an
 * object stored directly in it and falls back to such a reference. Because both are structs, a
 * load is cached only in the variable it ran on, so copies made before the first access load again
 * on their own. Attribute types attach a number and flags to classes, fields and properties.
 */
using System;

using MethodImpl = System.Runtime.CompilerServices.MethodImplAttribute;
using MethodImplOptions = System.Runtime.CompilerServices.MethodImplOptions;

namespace CommonLib {
    public static class array {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void remove_at<T>(ref T[] array, int index) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ensure_capacity<T>(ref T[] array, int capacity) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void resize<T>(ref T[] array, int size) { }
    }

    public struct ArrayDictionary<T> where T : class {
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

    public struct AssetRef_s<T> : INamed where T : class {
        public string path;
        /// <summary>
        /// Holds the loaded asset. It is null until a load returns an object, and it is cleared
        /// whenever the path is set or nullify runs.
        /// </summary>
        private T strongRef;
        private uint version;

        /// <summary>
        /// Neither field is assigned here, so both hold the default value: path and strongRef are
        /// null, which makes IsNull true.
        /// </summary>
        public static AssetRef_s<T> Null;
        public static AssetRef_s<T> g_empty;

        [Tag(1)]
        public string Path { get => path; [MethodImpl(MethodImplOptions.NoInlining)] set { path = value; strongRef = null; }  }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AssetRef_s(string path) { this.path = path; strongRef = null; version = 0; }
        public static AssetRef_s<T> create(string path) => new AssetRef_s<T>(path);
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void preload() { if (strongRef == null && IsNotNull) internal_load(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void internal_load() { strongRef = asset_list.load<T>(path); }
        /// <summary>
        /// The alias properties below all call this, so reading any of them can trigger a load and
        /// mutate the struct they are read from.
        /// </summary>
        public T Get() { preload(); return strongRef; }
        public T Asset => Get();
        public T value => Get();
        public T Data => Get();
        public T data => Get();
        public T passet => Get();
        public T Link => Get();
        public bool IsValid => IsNotNull;
        public bool isValid => IsNotNull;
        public bool valid => IsNotNull;
        public bool isUndefined => IsNull;
        /// <summary>
        /// A path of "" counts the same as null. The reference is null only when it has no path and
        /// no cached object.
        /// </summary>
        public bool IsNull { [MethodImpl(MethodImplOptions.NoInlining)] get => string.IsNullOrEmpty(path) && strongRef == null; }
        public bool IsNotNull { [MethodImpl(MethodImplOptions.NoInlining)] get => !IsNull; }
        /// <summary>
        /// For example, a path of ui/icons/sword.png gives sword, and a null path is replaced by ""
        /// and gives an empty name.
        /// </summary>
        public string Name { [MethodImpl(MethodImplOptions.NoInlining)] get => System.IO.Path.GetFileNameWithoutExtension(path ?? ""); }
        public string name => Name;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void nullify() { path = null; strongRef = null; }

        /// <summary>
        /// Comparing with null tests IsNull. Any other operand goes through Equals, which compares
        /// paths only and ignores whether either side has loaded; it is false for objects that are
        /// not AssetRef_s.
        /// </summary>
        public static bool operator ==(AssetRef_s<T> a, object b) => b == null ? a.IsNull : a.Equals(b);
        public static bool operator !=(AssetRef_s<T> a, object b) => !(a == b);
        public override bool Equals(object obj) => obj is AssetRef_s<T> o && o.path == path;
        /// <summary>
        /// Hashes only the path so that it stays consistent with Equals. A null path hashes to 0.
        /// </summary>
        public override int GetHashCode() => path?.GetHashCode() ?? 0;
    }

    public struct AssetRefOrInline_s<T> where T : class {
        [Tag(1)]
        public AssetRef_s<T> assetRef;

        [CanBeNull]
        [Tag(2)]
        public T asset;

        /// <summary>
        /// The inline asset wins when present. Otherwise the reference is resolved, which loads on
        /// first use and caches the result in this struct's assetRef field.
        /// </summary>
        public T Value { [MethodImpl(MethodImplOptions.NoInlining)] get => asset ?? assetRef.Get(); }
        public T ValueOrNull { [MethodImpl(MethodImplOptions.NoInlining)] get => asset ?? (assetRef.IsNotNull ? assetRef.Get() : null); }
        public bool IsNull { [MethodImpl(MethodImplOptions.NoInlining)] get => asset == null && assetRef.IsNull; }
        public bool IsNotNull { [MethodImpl(MethodImplOptions.NoInlining)] get => !IsNull; }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public sealed class TagAttribute : Attribute {
        public readonly int tag;
        public readonly string displayName;
        public readonly bool yaml;
        public readonly bool extended;
        public readonly bool isInModelFile;
        public readonly bool hasId;

        /// <summary>
        /// Only tag is required. yaml defaults to true and the other flags default to false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TagAttribute(int tag, string displayName = null, bool yaml = true, bool extended = false, bool isInModelFile = false, bool hasId = false) { this.tag = tag; this.displayName = displayName; this.yaml = yaml; this.extended = extended; this.isInModelFile = isInModelFile; this.hasId = hasId; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, Inherited = false, AllowMultiple = false)]
    public sealed class ProtoRootAttribute : Attribute {
        public readonly bool reference;
        public readonly bool isAutoAssignId;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProtoRootAttribute(bool reference = false, bool isAutoAssignId = false) { this.reference = reference; this.isAutoAssignId = isAutoAssignId; }
    }

    public sealed class AssemblyProtoReflectionAttribute : Attribute {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AssemblyProtoReflectionAttribute() { }
    }
}
