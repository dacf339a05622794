using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ProtoBuf.Meta;

namespace CommonLib;

/// <summary>
/// Builds the protobuf-net RuntimeTypeModel from the game's own attributes: a member's [Tag(n)] is
/// its field number, a class-level [Tag(n)] is the sub-type number under its base class (a class
/// without one takes the first free number). Structs without any tagged member map their public
/// fields in declaration order.
/// </summary>
public static class huge
{
    public static RuntimeTypeModel model;

    private const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
    private static Dictionary<Assembly, bool> ownAssemblies;
    private static Dictionary<Type, List<Type>> subTypes;
    private static HashSet<Type> added;

    public static void initialize_runtime_protobuf_serializer(bool compile)
    {
        model = RuntimeTypeModel.Create();
        model.UseImplicitZeroDefaults = false;
        model.AutoAddMissingTypes = false;
        model.AutoCompile = compile;
        added = new HashSet<Type>();
        subTypes = new Dictionary<Type, List<Type>>();
        ownAssemblies = new Dictionary<Assembly, bool>();
        is_game_type(typeof(huge));
    }

    /// <summary>
    /// The model with type and everything its tagged members reach in it.
    /// </summary>
    public static RuntimeTypeModel get_model(Type type)
    {
        if (model == null)
            initialize_runtime_protobuf_serializer(false);
        is_game_type(type);
        add(type);
        return model;
    }

    /// <summary>
    /// The game's assembly and those built on it hold the tagged types; the first look at one
    /// files each of its classes under its base class.
    /// </summary>
    private static bool is_game_type(Type t)
    {
        var assembly = t.Assembly;
        if (ownAssemblies.TryGetValue(assembly, out var own))
            return own;
        var game = typeof(huge).Assembly;
        own = assembly == game || assembly.GetReferencedAssemblies().Any(a => a.Name == game.GetName().Name);
        ownAssemblies[assembly] = own;
        if (!own)
            return false;
        Type[] types;
        try { types = assembly.GetTypes(); }
        catch (ReflectionTypeLoadException e) { types = e.Types.Where(x => x != null).ToArray(); }
        foreach (var type in types)
        {
            if (!type.IsClass || type.ContainsGenericParameters)
                continue;
            for (var c = type; get_parent(c) is { } parent; c = parent)
            {
                if (!subTypes.TryGetValue(parent, out var list))
                    subTypes[parent] = list = new List<Type>();
                if (!list.Contains(c))
                    list.Add(c);
            }
        }
        return true;
    }

    private static Type get_parent(Type t) =>
        !t.IsValueType && t.BaseType != null && is_game_type(t.BaseType) ? t.BaseType : null;

    private static void add(Type type)
    {
        if (type == null || added.Contains(type))
            return;
        if (type.IsArray)
        {
            add(type.GetElementType());
            return;
        }
        if (type.IsGenericType && !is_game_type(type))
        {
            foreach (var a in type.GetGenericArguments())
                add(a);
            return;
        }
        if (type.IsEnum)
        {
            added.Add(type);
            model.Add(type, false).EnumPassthru = true;
            return;
        }
        if (!is_game_type(type) || type.IsInterface)
            return;
        added.Add(type);
        var meta = model.Add(type, false);
        meta.IgnoreListHandling = true;
        add(get_parent(type));
        if (type.IsClass && (type.IsAbstract || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null))
            meta.UseConstructor = false;
        var numbers = new HashSet<int>();
        var members = new List<(int, MemberInfo)>();
        foreach (var m in type.GetFields(Declared).Cast<MemberInfo>().Concat(type.GetProperties(Declared)))
        {
            var tag = m.GetCustomAttribute<TagAttribute>(false);
            if (tag != null)
                members.Add((tag.tag, m));
        }
        if (members.Count == 0 && type.IsValueType)
        {
            int n = 1;
            foreach (var f in type.GetFields(Declared))
                if (!f.IsStatic && f.IsPublic)
                    members.Add((n++, f));
        }
        foreach (var (number, m) in members)
        {
            var memberType = m is FieldInfo f ? f.FieldType : ((PropertyInfo)m).PropertyType;
            if (m is PropertyInfo p && (!p.CanRead || !p.CanWrite || p.GetIndexParameters().Length > 0))
                continue;
            if (!can_map(memberType) || !numbers.Add(number))
            {
                if (proto.attributes_checked)
                    throw new InvalidOperationException($"{type}.{m.Name}: tag {number} cannot be mapped");
                continue;
            }
            add(memberType);
            try
            {
                meta.AddField(number, m.Name).OverwriteList = true;
            }
            catch (ArgumentException) when (!proto.attributes_checked)
            {
                // a member hidden by one of the same name: protobuf-net finds members by name
            }
        }
        if (subTypes.TryGetValue(type, out var list))
            foreach (var sub in list.OrderBy(t => t.GetCustomAttribute<TagAttribute>(false) == null))
            {
                var tag = sub.GetCustomAttribute<TagAttribute>(false);
                var number = tag?.tag ?? 1;
                while (!numbers.Add(number))
                    number += tag != null ? 1000 : 1;
                add(sub);
                meta.AddSubType(number, sub);
            }
    }

    /// <summary>
    /// What protobuf-net can carry: its basic types, enums, the game's own types, and one level of
    /// arrays, lists and dictionaries of those.
    /// </summary>
    private static bool can_map(Type t)
    {
        if (t.IsArray && t != typeof(byte[]))
            return t.GetArrayRank() == 1 && can_map_item(t.GetElementType());
        if (t.IsGenericType && !is_game_type(t))
        {
            var def = t.GetGenericTypeDefinition();
            var args = t.GetGenericArguments();
            if (def == typeof(List<>) || def == typeof(HashSet<>))
                return can_map_item(args[0]);
            if (def == typeof(Dictionary<,>))
                return can_map_item(args[0]) && can_map_item(args[1]);
        }
        return can_map_item(t);
    }

    private static bool can_map_item(Type t) =>
        t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(byte[]) || t == typeof(DateTime) || t == typeof(TimeSpan) || t == typeof(Guid) || t == typeof(decimal)
        || (is_game_type(t) && !t.IsInterface && !typeof(Delegate).IsAssignableFrom(t))
        || (Nullable.GetUnderlyingType(t) is { } u && can_map_item(u));
}

public static class proto
{
    public static bool attributes_checked;

    /// <summary>
    /// When checked, a tag that the model cannot carry (a duplicate number, an unsupported type)
    /// throws instead of being left out.
    /// </summary>
    public static void set_proto_attributes_checked(bool value)
    {
        attributes_checked = value;
    }
}
