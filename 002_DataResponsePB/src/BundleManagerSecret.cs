#region

using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;
#if UNITY_EDITOR
using UnityEditor;
#endif

#endregion

public partial class BundleManager : MonoBehaviour
{
    [SerializeField] private string _key;

    public string[] _assetName;
    private int _initDownloadCount;

    private EAssetState _currentState;

    // Bundle name of each asset name, and the loader of each bundle (listed by the bundle server).
    public Dictionary<string, string> AssetList = new Dictionary<string, string>();
    public List<string> AssetActiveList = new List<string>();
    private Dictionary<string, LoaderAssetBundle> _dicCacheLoader = new Dictionary<string, LoaderAssetBundle>();
    private LoaderAssetBundle _loaderCached;
    private AssetVersionManifest assetVersionManifest = new AssetVersionManifest();

    private Action _chagemodeCompleteHandler;
    private Action _initDownloadAssetCompleteHandler;
    private Action _actionDoneOne;
    private Action<float> _actionProgress;

    private static BundleManager _instance;
    public static BundleManager Instance => _instance ?? FindObjectOfType<BundleManager>();

    private void Awake()
    {
        if (_instance != null) return;

        _instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void Reset(string[] assetName, bool useProgress = false)
    {
        _assetName = (string[])assetName.Clone();

        if (useProgress)
            _actionProgress = null;
        else
            _actionProgress = _ => { };

        _initDownloadCount = 0;
        _actionDoneOne = () =>
        {
            _initDownloadCount += 1;

            _actionProgress?.Invoke(_initDownloadCount / (float)_assetName.Length);
            if (_initDownloadCount == _assetName.Length) _initDownloadAssetCompleteHandler?.Invoke();
        };

        _assetWait = null;
        _isWaitOtherPcLoading = false;
        _actionOtherLoadingDone = null;
        _actionLoadOneDone = null;
        _fixFrame = 0;
        _currentState = EAssetState.None;

        foreach (var cache in _dicCacheLoader.Values) cache.Reset();
    }

    public void InitDownload(Action initDownloadAssetCompleteHandler = null, Action<int> initDownloadAction = null,
        Action actionDoneOne = null, Action
            actionDoneAll = null)
    {
        _actionDoneOne = actionDoneOne;
        _chagemodeCompleteHandler = null;
        _initDownloadAssetCompleteHandler = () =>
        {
            actionDoneAll?.Invoke();
            initDownloadAssetCompleteHandler?.Invoke();
        };

        if (_assetName == null || _assetName.Length <= 0)
        {
            _initDownloadAssetCompleteHandler();
            return;
        }

        _initDownloadCount = 0;

        _actionProgress = i =>
        {
            _initDownloadCount += 1;
            initDownloadAction?.Invoke(_initDownloadCount);

            _actionDoneOne?.Invoke();
            if (_initDownloadCount == _assetName.Length) _initDownloadAssetCompleteHandler();
        };

        _currentState = EAssetState.Start;

        foreach (var assetName in _assetName) LoadAssetBundle(assetName, 0);
    }

    public void InitDownload(string[] assetNameArray, Action initDownloadAssetCompleteHandler = null,
        Action actionDoneOne = null)
    {
        _actionDoneOne = actionDoneOne;
        if (assetNameArray == null || assetNameArray.Length <= 0)
        {
            initDownloadAssetCompleteHandler?.Invoke();
            return;
        }

        _assetName = (string[])assetNameArray.Clone();

        _initDownloadCount = 0;
        _initDownloadAssetCompleteHandler = initDownloadAssetCompleteHandler;
        _chagemodeCompleteHandler = null;
        _actionProgress = i =>
        {
            _initDownloadCount += 1;
            _actionDoneOne?.Invoke();
            if (_initDownloadCount == _assetName.Length) initDownloadAssetCompleteHandler?.Invoke();
        };

        _currentState = EAssetState.Start;

        foreach (var assetName in assetNameArray)
        {
            var assetVersion = assetVersionManifest.GetAssetVersion(assetName);
            LoadAssetBundle(assetName, assetVersion);
        }
    }

    public void InitDownload(string[] assetNameArray, Action initDownloadAssetCompleteHandler = null,
        Action actionDoneOne = null, Action<float> actionProcess = null)
    {
        _actionDoneOne = actionDoneOne;
        _actionProgress = actionProcess;

        if (assetNameArray == null || assetNameArray.Length <= 0)
        {
            initDownloadAssetCompleteHandler?.Invoke();
            return;
        }

        _assetName = (string[])assetNameArray.Clone();


        _initDownloadCount = 0;
        _initDownloadAssetCompleteHandler = initDownloadAssetCompleteHandler;
        _chagemodeCompleteHandler = null;
        _actionProgress += i =>
        {
            _initDownloadCount += 1;
            _actionDoneOne?.Invoke();
            if (_initDownloadCount == _assetName.Length) initDownloadAssetCompleteHandler?.Invoke();
        };

        _currentState = EAssetState.Start;

        foreach (var assetName in assetNameArray)
        {
            var assetVersion = assetVersionManifest.GetAssetVersion(assetName);
            LoadAssetBundle(assetName, assetVersion);
        }
    }

    private int _fixFrame;

    private void LoadAssetBundle(string assetName, int assetVersion)
    {
        if (_dicCacheLoader.ContainsKey(assetName) == false)
        {
            var assetRequest = new LoaderAssetBundle();
            _dicCacheLoader.Add(assetName, assetRequest);
            assetRequest.InitLoadAndSave(_key + "/" + assetName, assetName, LoadCompleteHandler, assetVersion);


            return;
        }


        var cache = _dicCacheLoader[assetName];

        switch (cache.State)
        {
            case AssetBundleLoader.EState.None:
            {
                cache.InitLoadAndSave(_key + "/" + assetName, assetName, LoadCompleteHandler, assetVersion);
                break;
            }

            case AssetBundleLoader.EState.Loading:
            {
                return;
            }

            case AssetBundleLoader.EState.Worked:
            {
                _actionProgress(1f);

                break;
            }

            case AssetBundleLoader.EState.Function:
            case AssetBundleLoader.EState.Exit:
            {
                _actionProgress(1f);
                break;
            }
        }
    }

    private void LoadCompleteHandler(string assetName, AssetBundle asset)
    {
        Debug.Assert(asset != null);
    }

    private void RemoveResource(string assetName)
    {
    }

    public void ClearResource()
    {
        if (_dicCacheLoader != null)
        {
            var removeResource = _dicCacheLoader.Keys.ToList();
            for (var i = 0; i < removeResource.Count; ++i) RemoveResource(removeResource[i]);
        }

        if (AssetList != null) AssetList.Clear();
        if (AssetActiveList != null) AssetActiveList.Clear();
    }


    #region Load

    public T LoadAsset<T>(string name) where T : UnityEngine.Object
    {
#if UNITY_EDITOR
        if (BuildMode == EBuildMode.BuildInEditor)
        {
            var toLowName = name.ToLower();
            string[] path = { "Assets/" };
            var findAssets = AssetDatabase.FindAssets(name, path);
            for (var i = 0; i < findAssets.Length; ++i)
            {
                var assetPath = AssetDatabase.GUIDToAssetPath(findAssets[i]);

                if (assetPath.ToLower().Contains(toLowName) == false) continue;
                var dependencies = AssetDatabase.GetDependencies(new[] { assetPath });
                if (dependencies[0].ToVersionStamp() != assetPath.ToVersionStamp()) continue;

                Handler.Log("Find Name[{0}] / AssetName[{1}] / Find[{2}]", name, assetPath, findAssets[i]);

                return AssetDatabase.LoadAssetAtPath<T>(assetPath);
            }

            return null;
        }
#endif

        // An asset no loaded bundle lists gives null, as in LoadAllTypeAsset (callers then load it
        // from Resources).
        if (AssetList.ContainsKey(name) == false) return null;
        var assetName = AssetList[name];
        if (_dicCacheLoader.ContainsKey(assetName) == false) return null;
        var cache = _dicCacheLoader[assetName];
        if (cache.LoadState == SSB.LoadState.Success)
        {
            var loadAssetHandle = cache.LoadAssetPath<T>(name);
            Debug.Assert(loadAssetHandle != null);

            return loadAssetHandle;
        }

        return null;
    }

    public UnityEngine.Object[] LoadAllAsset(string name)
    {
        var loadAssetHandle = LoadAsset<UnityEngine.Object>(name);
        var subObjs = new List<UnityEngine.Object>();

        if (loadAssetHandle is not GameObject target) return new[] { loadAssetHandle };

        var subTexture2Ds = target.GetComponentsInChildren<Renderer>(true)
            .SelectMany(r => r.sharedMaterials)
            .Where(m => m != null)
            .Select(m => m.mainTexture)
            .OfType<Texture2D>()
            .Distinct()
            .ToArray();
        var subTMPro = target.GetComponentsInChildren<TextMeshProUGUI>(true);
        var subPType = target.GetComponentsInChildren<BasePType>(true);



        if (subTexture2Ds is { Length: > 0 }) subObjs.AddRange(subTexture2Ds);

        if (subTMPro is { Length: > 0 }) subObjs.AddRange(subTMPro);

        if (subPType is { Length: > 0 }) subObjs.AddRange(subPType);

        var spines = target.GetComponentsInChildren<Spine.Unity.ISkeletonComponent>(true);
        if (spines is not { Length: > 0 }) return subObjs.ToArray();

        subObjs.AddRange(spines.OfType<UnityEngine.Object>());
        return subObjs.ToArray();
    }


    public T[] LoadAllTypeAsset<T>(string name) where T : UnityEngine.Object
    {
        if (AssetList.ContainsKey(name) == false) return null;
        var assetName = AssetList[name];

        if (_dicCacheLoader.ContainsKey(assetName) == false) return null;

        var cache = _dicCacheLoader[assetName];
        if (cache.LoadState != SSB.LoadState.Success) return null;
        var objects = cache.LoadAll<T>(name);
        return objects;
    }

    #endregion
    #region CheckUpdate
    private void FixedUpdate()
    {
        if (_loaderCached == null) return;
        if (_loaderCached.LoadState != SSB.LoadState.Success) return;

        switch (_currentState)
        {
            case EAssetState.None:
            {
                break;
            }
            case EAssetState.Done:
            {
                _actionProgress(_fixFrame / (float)_assetName.Length);

                _fixFrame += 1;
                _currentState = EAssetState.StartDone;
                break;
            }
            default:

            {
                return;
            }
        }
    }

    #endregion
    #region FrequentTypeAssets

    private void CheckOtherPcLoadingAsset(string asset, Action actionLoadingDone)
    {
        _assetWait = asset;
        _actionOtherLoadingDone = actionLoadingDone;
        _isWaitOtherPcLoading = true;
    }

    public void CheckAssetLoad(string assetName, Action actionDone, Action actionFail)
    {
        if (Instance == null) return;
        if (_dicCacheLoader.ContainsKey(assetName) == false)
        {
            var downloadCacheRequest = new LoaderAssetBundle();
            _dicCacheLoader.Add(assetName, downloadCacheRequest);
        }

        var cache = _dicCacheLoader[assetName];

        switch (cache.State)
        {
            case AssetBundleLoader.EState.None:
            {
                _actionLoadOneDone = actionDone;
                cache.InitLoadAndSave(_key + "/" + assetName, assetName, LoadOneCompleteHandler);
                break;
            }

            case AssetBundleLoader.EState.Loading:
            {
                CheckOtherPcLoadingAsset(assetName, actionDone);
                break;
            }

            case AssetBundleLoader.EState.Worked:
            {
                actionDone?.Invoke();

                break;
            }

            case AssetBundleLoader.EState.Function:
            case AssetBundleLoader.EState.Exit:
            {
                _actionLoadOneDone = actionDone;
                cache.InitLoadAndSave(_key + "/" + assetName, assetName, LoadOneCompleteHandler);
                break;
            }
        }
    }

    private string _assetWait;
    private bool _isWaitOtherPcLoading = false;
    private Action _actionOtherLoadingDone;
    private Action _actionLoadOneDone;

    private void LoadOneCompleteHandler(string assetName, AssetBundle asset)
    {
        _actionLoadOneDone?.Invoke();
        _actionLoadOneDone = null;
        Debug.Assert(asset != null);
    }
    #endregion
}
