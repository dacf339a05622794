namespace CommonLib;

/// <summary>An item shown and looked up by name.</summary>
public interface INamed
{
}

/// <summary>An entry picked at random with a weight.</summary>
public interface IProbability
{
    int Probability { get; }
}

/// <summary>A root asset told when its file was modified (reloaded).</summary>
public interface IRootAssetEvents
{
    void on_root_asset_modified(string path);
}

/// <summary>Marks a type compared field by field for change detection.</summary>
public interface IOptimizedIsEqualTo<T>
{
}

public enum CurveKeyTypeEnum
{
    NONE,
    linear,
    constant,
    SIN2,
}

public enum ValueModificationEnum
{
    set,
    add,
    multiply,
}

public enum ComparisonEnum
{
    Less,
    LesserOrEqual,
    Equal,
    GreaterOrEqual,
    Greater,
    NotEqual,
}

public enum BoolOverrideEnum
{
    none,
    forceTrue,
    forceFalse,
}

public enum GamePadButtonEnum
{
    A,
    B,
    X,
    Y,
    LB,
    RB,
    LT,
    RT,
}

public enum GamePadDisplayTypeEnum
{
    auto,
    xbox,
    playstation,
    nintendo,
}
