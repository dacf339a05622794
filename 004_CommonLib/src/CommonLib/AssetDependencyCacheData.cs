namespace CommonLib
{
    /// <summary>
    /// Saved cache of asset dependencies; StandaloneTypeModel has a writer for it and its two
    /// nested types, none of which writes a field yet.
    /// </summary>
    public sealed class AssetDependencyCacheData
    {
        public struct Dependencies_s
        {
        }

        public struct StringAssetId_s
        {
        }
    }
}
