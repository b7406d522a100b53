/*
 * Loads a bundle asset, marks it to survive unused-asset unloading, and casts it; a missing asset
 * yields null.
 */
using UnityEngine;

public static class AssetBundleExtension
{
    public static T LoadPersistentAsset<T>(this AssetBundle bundle, string name) where T : Object
    {
        Object obj = bundle.LoadAsset(name);
        if (obj != null)
        {
            obj.hideFlags = HideFlags.DontUnloadUnusedAsset;
            return (T)obj;
        }
        return null;
    }
}
