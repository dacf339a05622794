using System;
namespace CommonLib;

/// <summary>Debug log and asserts.</summary>
public static class Debug
{
    public static bool IsCreated { get; private set; }

    /// <summary>Turns on the debug checks (debug builds call it at start).</summary>
    public static void Create()
    {
        IsCreated = true;
    }

    public static void LogError(string message) => Console.Error.WriteLine(message);

}

public static class enum_ext
{
    /// <summary>The name of the value of enum T whose number is value.</summary>
    public static string enum_names_str<T>(int value) where T : struct, Enum => Enum.GetName(typeof(T), value);

    public static string enum_name_str<T>(T value) where T : struct, Enum => value.ToString();
}

/// <summary>Keyboards seen as controllers of their own.</summary>
public static class keyboard
{
    /// <summary>The keyboard is read into pad 0 (MetaGame.input), so it adds no controller.</summary>
    public static int num_keyboards => 0;
}

/// <summary>What the platform tells the game at start.</summary>
public static class main
{
    /// <summary>This build is the standard edition.</summary>
    public static bool IsBareKnuckle => false;

    /// <summary>
    /// No store reports a language here: the answer lies past every language, so callers keep
    /// their default.
    /// </summary>
    public static int GetStoreLanguage() => int.MaxValue;
}

/// <summary>The catalog of purchasable items, set up once at start.</summary>
public static class item_catalog
{
    public static bool IsCreated { get; private set; }

    public static void Create()
    {
        IsCreated = true;
    }
}

/// <summary>Imported with using static by the configuration; it adds no members.</summary>
public static class UnityUtl
{
}
