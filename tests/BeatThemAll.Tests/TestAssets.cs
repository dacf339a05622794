using System.Collections.Generic;
using System.Reflection;
using CommonLib;

// The tests share the game's static state (the asset cache, the program, the graphics device), so
// they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace BeatThemAll.Tests
{
    static class TestAssets
    {
        // Puts an asset in the loader's cache, as if read from Assets/.
        public static AssetRef_s<T> Asset<T>(string path, T asset) where T : class
        {
            var cache = (Dictionary<string, object>)typeof(asset_list).GetField("assetByPath", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            cache[path] = asset;
            return new AssetRef_s<T>(path);
        }
    }
}
