// Stands in for Unity's Resources: reads the Resources folder beside the running program. A path has
// no extension; .mat gives a Material, .png a Texture2D, .txt or .xml a TextAsset, none null. Each
// path is read once and its asset handed out again, as Unity does.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine;

public static class Resources
{
    static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

    public static Object Load(string path)
    {
        Object asset;
        if (!loaded.TryGetValue(path, out asset))
        {
            asset = Read(path);
            loaded[path] = asset;
        }
        return asset;
    }

    static Object Read(string path)
    {
        string file = Path.Combine(System.AppContext.BaseDirectory, "Resources", path);
        Object asset = null;
        if (File.Exists(file + ".mat"))
        {
            asset = new Material();
        }
        else if (File.Exists(file + ".png"))
        {
            asset = new Texture2D();
        }
        else if (File.Exists(file + ".txt"))
        {
            asset = new TextAsset(File.ReadAllText(file + ".txt"));
        }
        else if (File.Exists(file + ".xml"))
        {
            asset = new TextAsset(File.ReadAllText(file + ".xml"));
        }
        if (asset != null)
        {
            asset.name = Path.GetFileName(path);
        }
        return asset;
    }
}
