using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Where a bundle loader is in its life: not started, downloading, holding its bundle, or ended.
/// </summary>
public abstract class AssetBundleLoader
{
    public enum EState
    {
        None,
        Loading,
        Worked,
        Function,
        Exit
    }

    public EState State { get; protected set; }
}

public static class SSB
{
    /// <summary>
    /// Whether a loader's bundle is ready to hand out assets.
    /// </summary>
    public enum LoadState
    {
        None,
        Success
    }
}

/// <summary>
/// One asset bundle of BundleManager: asked for by path, kept once loaded, then asked for its
/// assets. The bundles are the game's encrypted ones, fetched and XOR-decrypted by DownloadBundle;
/// that path stays unwritten here (hidden resources are not decoded), so a request
/// stays Loading and no bundle arrives. Assets come through the Resources path (LoadPrefab) instead.
/// </summary>
public class LoaderAssetBundle : AssetBundleLoader
{
    private AssetBundle _bundle;

    public SSB.LoadState LoadState { get; private set; }

    public void InitLoadAndSave(string path, string assetName, Action<string, AssetBundle> loadCompleteHandler, int version = 0)
    {
        State = EState.Loading;
    }

    public void Reset()
    {
        _bundle = null;
        State = EState.None;
        LoadState = SSB.LoadState.None;
    }

    public T LoadAssetPath<T>(string path) where T : UnityEngine.Object
    {
        return _bundle != null ? _bundle.LoadAsset<T>(path) : null;
    }

    public T[] LoadAll<T>(string path) where T : UnityEngine.Object
    {
        return _bundle != null ? _bundle.LoadAssetWithSubAssets<T>(path) : null;
    }
}

/// <summary>
/// The version of each bundle by name, as the bundle server lists it; 0 for a bundle it does not list.
/// </summary>
public class AssetVersionManifest
{
    public Dictionary<string, int> Versions = new Dictionary<string, int>();

    public int GetAssetVersion(string assetName)
    {
        return Versions.TryGetValue(assetName, out int version) ? version : 0;
    }
}
