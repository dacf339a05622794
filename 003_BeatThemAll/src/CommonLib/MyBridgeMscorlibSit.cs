/*
 * Declares attributes that carry editor and serialization metadata, and small fixed-point and
 * collection types used elsewhere. Each attribute keeps the values passed to its constructor in
 * fields, for code that reads them back by reflection. DicoList stores KeyValue_s pairs in a
 * private list that is reachable only through the non-generic IList and ICollection interfaces.
 * ListOfStruct reads its items and count from a DynamicArray_s field. FixBoundingBox3d_s derives
 * its width, center and size from its two corners.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace CommonLib
{
    /// <summary>
    /// AllowMultiple is false, so every old name must be passed in one usage through the params
    /// array. Inherited is false, so inherited-attribute lookups on derived types do not report it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
    public sealed class YamlPreviousNameAttribute : Attribute
    {
        readonly string[] _previousNameArray;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YamlPreviousNameAttribute(params string[] previousNames)
        {
            // The params array reference is stored as passed, and PreviousNameArray returns that
            // same array. Changing its elements therefore changes what every reader of this
            // attribute instance sees.
            _previousNameArray = previousNames;
        }
        public string[] PreviousNameArray
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _previousNameArray;
        }
    }
    public sealed class CanBeNullAttribute : Attribute
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CanBeNullAttribute()
        {
        }
    }
    public sealed class EditableAssetAttribute : Attribute
    {
        public readonly string displayName;
        public readonly string prefix;
        public readonly string defaultFolder;
        /// <summary>
        /// prefix and defaultFolder default to empty strings when omitted, so they are null only if
        /// a caller passes null explicitly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EditableAssetAttribute(string displayName, string prefix = "", string defaultFolder = "")
        {
            this.displayName = displayName;
            this.prefix = prefix;
            this.defaultFolder = defaultFolder;
        }
    }
    public sealed class AssetFileDialogFilterAttribute : Attribute
    {
        public readonly string filter;
        /// <summary>
        /// The filter string is kept verbatim; its format is whatever the code that reads it
        /// expects.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AssetFileDialogFilterAttribute(string filter)
        {
            this.filter = filter;
        }
    }
    public sealed class DragAttribute : Attribute
    {
        public float speed;
        public float min;
        public float max;
        public float power;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DragAttribute(float speed = 1f, float min = 0f, float max = 0f, float power = 1f)
        {
        }
    }
    public sealed class NoAssetLoadingDependencyAttribute : Attribute
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NoAssetLoadingDependencyAttribute()
        {
        }
    }
    public sealed class TooltipAttribute : Attribute
    {
        public readonly string text;
        public readonly bool questionMark;
        /// <summary>
        /// questionMark defaults to false when only the text is given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TooltipAttribute(string text, bool questionMark = false)
        {
            this.text = text;
            this.questionMark = questionMark;
        }
    }
    public sealed class EnumAttribute : Attribute
    {
        public readonly bool sort;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EnumAttribute(bool sort = false)
        {
        }
    }
    public sealed class WwiseBankAttribute : Attribute
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public WwiseBankAttribute()
        {
        }
    }
    public sealed class WwiseEventAttribute : Attribute
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public WwiseEventAttribute()
        {
        }
    }
    public sealed class WwiseStateAttribute : Attribute
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public WwiseStateAttribute()
        {
        }
    }
    /// <summary>
    /// Name is null when key is a null reference, because of the ?. operator; otherwise it is
    /// key.ToString().
    /// </summary>
    public struct KeyValue_s<TKey, TValue> : IEquatable<KeyValue_s<TKey, TValue>>, INamed
    {
        [Tag(1, null, true)]
        public TKey key;
        [Tag(2, null, true)]
        public TValue value;
        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => key?.ToString();
        }
        /// <summary>
        /// Both fields must match under their types' default comparers. For example, {key 1, value
        /// "a"} and {key 1, value "b"} are not equal.
        /// </summary>
        public bool Equals(KeyValue_s<TKey, TValue> other) => EqualityComparer<TKey>.Default.Equals(key, other.key) && EqualityComparer<TValue>.Default.Equals(value, other.value);
    }
    [DefaultMember("Item")]
    public sealed class DicoList<TKey, TValue> : IList, ICollection, IEnumerable
    {
        /// <summary>
        /// Holds the pairs in insertion order. It is read only by the explicit interface members
        /// below.
        /// </summary>
        readonly List<KeyValue_s<TKey, TValue>> _list = new List<KeyValue_s<TKey, TValue>>();
        /// <summary>
        /// The object is unboxed to KeyValue_s. Any other type throws InvalidCastException, and
        /// null throws NullReferenceException. The returned index is the new last position; adding
        /// a third item returns 2.
        /// </summary>
        int IList.Add(object value)
        {
            _list.Add((KeyValue_s<TKey, TValue>)value);
            return _list.Count - 1;
        }
        /// <summary>
        /// These calls go through List's non-generic IList. When value is not a KeyValue_s,
        /// Contains gives false and IndexOf gives -1 instead of throwing. Matches are found with
        /// KeyValue_s.Equals, so both key and value must match.
        /// </summary>
        bool IList.Contains(object value) => ((IList)_list).Contains(value);
        int IList.IndexOf(object value) => ((IList)_list).IndexOf(value);
        /// <summary>
        /// Yields each pair boxed, in the order it was added.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() => _list.GetEnumerator();
        /// <summary>
        /// Every IList and ICollection member is implemented explicitly, so it can only be reached
        /// through an IList or ICollection reference.
        /// </summary>
        object IList.this[int index]
        {
            // Returns a boxed copy of the struct, so changing the returned object does not change
            // the stored pair.
            get => _list[index];
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        bool IList.IsReadOnly
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => default;
        }
        bool IList.IsFixedSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => default;
        }
        int ICollection.Count
        {
            // Reports the number of pairs currently held in _list.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _list.Count;
        }
        object ICollection.SyncRoot
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => default;
        }
        bool ICollection.IsSynchronized
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => default;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IList.Clear()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ICollection.CopyTo(Array array, int index)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IList.Insert(int index, object value)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IList.Remove(object value)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IList.RemoveAt(int index)
        {
        }
    }
    public struct FixModifier_s
    {
        [Tag(1, null, true)]
        public ValueModificationEnum modification;
        [Tag(2, null, true)]
        public Fix value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void execute(ref Fix target)
        {
        }
    }
    public sealed class FpsCounter
    {
        float elapsedTime;
        public float[] lastValueArray;
        public int lastValueRoot;
        int frames;
        public float FpsRate
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void update()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FpsCounter()
        {
        }
    }
    public sealed class ListOfStruct<T> : IEnumerable<T>, IEnumerable where T : struct
    {
        DynamicArray_s<T> _array;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ListOfStruct()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ListOfStruct(int capacity)
        {
        }
        /// <summary>
        /// Returns the backing array itself rather than a copy. Only the first Count slots are
        /// items, so callers should stop at Count, not at Array.Length, as GetEnumerator does.
        /// </summary>
        public T[] Array
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _array.array;
        }
        public int Count
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _array.count;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void set_count_without_clearing_memory(int count)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void clear()
        {
        }
        public bool IsEmpty
        {
            // True exactly when the stored count is zero, whatever the size of the backing array.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _array.count == 0;
        }
        public IEnumerator<T> GetEnumerator()
        {
            // The count and the array are read again on every step. Any change to them during
            // enumeration therefore shows up in the remaining items, and no exception is raised.
            for (var i = 0; i < _array.count; i++)
                yield return _array.array[i];
        }
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void add(T item)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void add(ref T item)
        {
        }
    }
    public static partial class math
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void contract_collisions(ListOfStruct<FixLineSegment2d_s> collisions, FixVec2 amount)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void scale_collisions(ListOfStruct<FixLineSegment2d_s> collisions, FixVec2 scale)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void simulate_camera_collision_side_scroller(ListOfStruct<FixLineSegment2d_s> collisions, FixVec2 target, Fix radius, ref Fix zoom, ref FixVec2 position, bool immediate)
        {
        }
        public interface IKeyframe
        {
            CurveKeyTypeEnum CurveKeyType
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get;
            }
            int Time
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get;
            }
        }
    }
    public partial struct FixBoundingBox3d_s
    {
        [Tag(1, null, true)]
        public FixVec3 min;
        [Tag(2, null, true)]
        public FixVec3 max;
        public static FixBoundingBox3d_s zero;
        public static FixBoundingBox3d_s invalidInfinite;
        public Fix Width
        {
            // Negative when min.x is greater than max.x. For example, min.x 2 and max.x 5 give 3.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => max.x - min.x;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FixBoundingBox3d_s(FixVec3 min, FixVec3 max)
        {
            this.min = min;
            this.max = max;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FixBoundingBox3d_s(FixBoundingBox2d_s box, Fix minZ, Fix maxZ)
        {
            min = new FixVec3(box.min, minZ);
            max = new FixVec3(box.max, maxZ);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void translate(FixVec3 offset)
        {
        }
        public FixVec3 Center
        {
            // Midpoint of the two corners, component by component. For example, min (0,0,0) and
            // max (4,2,6) give (2,1,3).
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => (min + max) / 2;
        }
        public FixVec3 Size
        {
            // Extent along each axis as max minus min. For example, min (1,1,1) and max (4,2,6)
            // give (3,1,5).
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => max - min;
        }
        public bool IsZero
        {
            // Both corners must be zero. An empty box sitting at a nonzero point, such as min =
            // max = (1,1,1), is not zero.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => min.IsZero && max.IsZero;
        }
        public Fix Left
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        public Fix Right
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }
    }
    public partial struct FixEllipse_s
    {
        [Tag(1, null, true)]
        public FixVec2 position;
        [Tag(2, null, true)]
        public FixVec2 radius;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FixEllipse_s(FixVec2 position, FixVec2 radius)
        {
        }
    }
}
