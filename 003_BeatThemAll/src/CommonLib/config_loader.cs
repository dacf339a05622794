using System;
using System.Collections.Generic;
using System.IO;

namespace CommonLib;

/// <summary>
/// Config and asset files are protobuf messages written through huge's runtime model. Paths are
/// relative to the folder the program runs from (Assets/ is copied beside it).
/// </summary>
public static class config_loader
{
    public static int[] quality_preset_values = new int[4];

    public static T load_file_as_proto_object<T>(string path) where T : class
    {
        return (T)load_file_as_proto_object(path, typeof(T));
    }

    public static object load_file_as_proto_object(string path, Type type)
    {
        using var stream = File.OpenRead(path);
        return huge.get_model(type).Deserialize(stream, null, type);
    }
}

/// <summary>
/// Loaded assets, one object per path: every AssetRef_s to the same path hands back that object.
/// An asset id is its file name without extension, anywhere under Assets/.
/// </summary>
public static class asset_list
{
    public const string Root = "Assets";
    public const string Extension = ".asset";

    private static readonly Dictionary<string, object> assetByPath = new Dictionary<string, object>();
    private static Dictionary<string, string> pathById;

    public static AssetRef_s<T> get_asset_ref_by_id<T>(string id) where T : class
    {
        if (pathById == null)
        {
            pathById = new Dictionary<string, string>();
            if (Directory.Exists(Root))
                foreach (var file in Directory.GetFiles(Root, "*" + Extension, SearchOption.AllDirectories))
                    pathById[Path.GetFileNameWithoutExtension(file)] = file.Replace('\\', '/');
        }
        return pathById.TryGetValue(id, out var path) ? new AssetRef_s<T>(path) : AssetRef_s<T>.Null;
    }

    /// <summary>
    /// Resources built from a stream (textures, shaders, fonts) come through their (name, stream)
    /// constructor; everything else is a protobuf message. A loaded root asset hears of it through
    /// on_root_asset_modified, which builds its caches.
    /// </summary>
    public static T load<T>(string path) where T : class
    {
        if (!assetByPath.TryGetValue(path, out var asset))
        {
            if (typeof(T).GetConstructor(new[] { typeof(string), typeof(Stream) }) is { } ctor)
            {
                using var stream = File.OpenRead(path);
                asset = ctor.Invoke(new object[] { Path.GetFileNameWithoutExtension(path), stream });
            }
            else
                asset = config_loader.load_file_as_proto_object(path, typeof(T));
            assetByPath[path] = asset;
            (asset as IRootAssetEvents)?.on_root_asset_modified(path);
        }
        return (T)asset;
    }
}
