using System;

namespace BeatThemAll
{
    /// <summary>
    /// Languages of the store, in the store's order; END closes the list.
    /// </summary>
    public enum cultureEnum
    {
        enUS,
        frFR,
        deDE,
        esES,
        itIT,
        jaJP,
        koKR,
        ptBR,
        ruRU,
        zhCN,
        END,
    }

    /// <summary>
    /// The link between the application and the game's modes: the hook run when the game goes
    /// back to its front end.
    /// </summary>
    public static class ApplicationLink
    {
        public static System.Action modeHook;

        public static void SetModeHook(System.Action hook) => modeHook = hook;
    }

    /// <summary>
    /// The game's default data assets.
    /// </summary>
    public static class DataDatabase
    {
        public static GlobalAssetsData GetDefaultGlobals() => CommonLib.asset_list.get_asset_ref_by_id<GlobalAssetsData>("DefaultGlobals").Asset;
    }

    /// <summary>
    /// How the running game behaves (the bare-knuckle rules ...).
    /// </summary>
    public sealed class StateBehavior
    {
        public static StateBehavior Instance = new StateBehavior();
        public bool IsBareKnuckle;
    }
}
