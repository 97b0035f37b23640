using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Cysharp.Threading.Tasks;
using Newtonsoft.Json;
using TMPro;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.Networking;
using DG.Tweening;
using Unity.Burst;
using Unity.Collections;
using Unity.Jobs;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Debug = XFramework.Debug;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

/// <summary>
/// 使用在线bundle-下载压缩包到cache目录
/// </summary>
public class DownloadBundle : MonoBehaviour
{

    [BurstCompile]
    private struct ParallelXORDecryptJob : IJobParallelFor
    {
        [ReadOnly] public NativeArray<byte> InputData;
        [ReadOnly] public NativeArray<byte> KeyData;
        public NativeArray<byte> OutputData;

        public void Execute(int index)
        {
            OutputData[index] = (byte)(InputData[index] ^ KeyData[index % KeyData.Length]);
        }
    }

    private string platform;
    private string platformFolder;

    private Dictionary<string, string> _assetVersionList;//名字 版本

    private readonly Dictionary<string, Action<string, AssetBundle>> _completeHandlers =
        new Dictionary<string, Action<string, AssetBundle>>();

    private readonly Dictionary<string, Action> _failHandlers = new Dictionary<string, Action>();


    private static DownloadBundle _instance;

    public static DownloadBundle Instance
    {
        get

        {
            if (_instance == null)
            {
                // 尝试通过场景中现有的实例获取
                _instance = FindAnyObjectByType<DownloadBundle>();
                if (_instance == null)
                {
                    GameObject gameObject = GameObject.Find("Init");

                    // 创建新GameObject并添加脚本
                    GameObject newObject = new GameObject("DownloadBundle");
                    newObject.transform.SetParent(gameObject.transform);
                    _instance = newObject.AddComponent<DownloadBundle>();
                }
            }

            return _instance;
        }
    }

    public bool useProgress = false;

    private bool isDownloading;

    private string _assetNameKey;

    private void Awake()
    {
        _instance = this;
    }


    /// <summary>
    /// 下载最新的版本信息
    /// </summary>
    public void LoadAssetVersion(Action loadAssetAction = null)
    {
        StartCoroutine(DownssetVersion(loadAssetAction));
    }


    private IEnumerator DownssetVersion(Action loadAssetAction)
    {
        var bundleUrl = ABConst.LocalSourceURL + ABConst.AssetVersion + ABConst.extension + "?md5=" +
                        System.DateTime.Now.Ticks;

        using UnityWebRequest www = UnityWebRequest.Get(bundleUrl);

#if UNITY_EDITOR
        Debug.Log(bundleUrl);
#endif
        yield return www.SendWebRequest();
        Assert.IsNull(www.error, "LoadAssetVersion is Fail" + bundleUrl);

        string json = www.downloadHandler.text;
        _assetVersionList = JsonConvert.DeserializeObject<Dictionary<string, string>>(json);
        loadAssetAction?.Invoke();
    }


    /// <summary>
    /// 资源可用
    /// </summary>
    public void LoadAsset(string assetName, int version, Action<string, AssetBundle> loadCompleteHandler = null,
        Action loadFail = null, string SecretKey = "")
    {
        _completeHandlers[assetName] = loadCompleteHandler;
        _failHandlers[assetName] = loadFail;
        StartCoroutine(Download(assetName, version, null, SecretKey));
    }

    /// <summary>
    /// 资源可用
    /// </summary>
    public void LoadAssetProcess(string assetName, int version, Action<float> actionProcess,
        Action<string, AssetBundle> loadCompleteHandler = null, Action loadFail = null, string SecretKey = "")
    {
        _completeHandlers[assetName] = loadCompleteHandler;
        _failHandlers[assetName] = loadFail;
        StartCoroutine(Download(assetName, version, actionProcess, SecretKey));
    }

    /// <summary>
    /// 可用 缓存按版本命名
    /// </summary>
    private IEnumerator Download(string assetName, int version, Action<float> actionProcess = null,
        string SecretKey = "")
    {
        var bundleUrl = ABConst.LocalSourceURL + ABConst.platformFolder + "/" + assetName + ABConst.extension;
        string assetVersion = string.Empty;

        if (!_assetVersionList.ContainsKey(assetName))
        {
            DSConst.JSExitGame(); // 调用退出代码——客户端
        }
        else
        {
            assetVersion = _assetVersionList[assetName];
        }

        // The cache file is named by the bundle's published version, so a newer one is downloaded.
        string cachePath = Path.Combine(Application.temporaryCachePath, assetName + "_" + assetVersion + ".d");
#if UNITY_EDITOR
        Debug.Log(bundleUrl);
        Debug.Log(cachePath);
#endif
        var done = false;
        var cacheFailed = false;


        // 先尝试读取缓存（异步包装为协程）
        if (File.Exists(cachePath))
        {
            byte[] cachedData2 = null;
            yield return DecryptDataCoroutine(cachePath, SecretKey, decrypted => { cachedData2 = decrypted; });
            if (cachedData2 != null && cachedData2.Length > 0)
            {
                yield return LoadAssetBundleAsync(assetName, cachedData2, () => { done = true; });
                if (done && !cacheFailed)
                {
#if UNITY_EDITOR
                    Debug.Log($"【AssetBundle缓存命中】使用本地缓存: {assetName}");
#endif
                    yield break;
                }
                else
                {
                    cacheFailed = true;
                    InvalidateCacheEntry(assetName); // 清理无效缓存
                }
            }
        }

        // 下载逻辑保持原协程结构
        yield return DownloadFromServer(bundleUrl, cachePath, assetName, assetVersion, SecretKey,
            p => { actionProcess?.Invoke(p); });
    }

    /// <summary>
    /// 加载字节数组为AssetBundle
    /// </summary>
    private IEnumerator LoadAssetBundleAsync(string assetName, byte[] decryptedData, Action onDone = null)
    {
        AssetBundle bundle = AssetBundle.LoadFromMemory(decryptedData);
        yield return null;

        if (bundle == null)
        {
            Debug.LogError($"【AssetBundle加载失败】名称: {assetName}");
            yield break;
        }

        _completeHandlers.TryGetValue(assetName, out var completeHandler);
        completeHandler?.Invoke(assetName, bundle);
        onDone?.Invoke();
    }


    /// <summary>
    /// 失效缓存条目
    /// </summary>
    private void InvalidateCacheEntry(string assetName)
    {
        // 1. 清理magic文件缓存
        string magicPath = Path.Combine(Application.temporaryCachePath, assetName + "_" + _assetVersionList.GetValueOrDefault(assetName) + ".d");
        if (File.Exists(magicPath))
        {
            File.Delete(magicPath);
#if UNITY_EDITOR
            Debug.Log($"【缓存清理】已删除损坏的缓存文件: {magicPath}");
#endif
        }

        // 2. 清理AssetBundle内部未解压资源
        // 仅清理临时目录下的未解压资源
        string tempAssetPath = Path.Combine(Application.temporaryCachePath, assetName + "@@hash");
        if (Directory.Exists(tempAssetPath))
        {
            Directory.Delete(tempAssetPath, true);
#if UNITY_EDITOR
            Debug.Log($"【强制清理】缓存目录已删除: {tempAssetPath}");
#endif
        }
    }

    /// <summary>
    /// 从网络下载Bundle文件
    /// </summary>
    private IEnumerator DownloadFromServer(string bundleUrl, string cachePath, string assetName, string assetVersion,
        string SecretKey, Action<float> actionProcess = null)
    {
        using (UnityWebRequest www = UnityWebRequest.Get(bundleUrl))
        {
            StartCoroutine(DownloadProcess(www, actionProcess));
            yield return www.SendWebRequest();

            if (www.result == UnityWebRequest.Result.Success)
            {
                var rawData = www.downloadHandler.data;
                // 解码数据
                byte[] decryptedData = null;
                yield return DecryptDataCoroutine(cachePath, rawData, SecretKey, (decrypted) =>
                {
                    decryptedData = decrypted;
                });

                if (decryptedData == null)
                {
                    Debug.LogError($"解密失败无法加载bundle {assetName}");
                    www.Dispose();
                    InvokeLoadFail(assetName);
                    yield break;
                }

                // 启用组装文件
                bool loaded = false;
                yield return LoadAssetBundleAsync(assetName, decryptedData, () => { loaded = true; });
                if (!loaded)
                {
                    InvokeLoadFail(assetName);
                }

                yield break;
            }
            else
            {
                Debug.LogError($"【Bundle下载失败】URL: {bundleUrl} | 错误: {www.error}");
                InvokeLoadFail(assetName);
            }
        }
    }

    private IEnumerator DownloadProcess(UnityWebRequest www, Action<float> actionProcess)
    {
        while (!www.isDone)
        {
            yield return new WaitForEndOfFrame();
            actionProcess?.Invoke(www.downloadProgress);
        }
    }

    private void InvokeLoadFail(string assetName)
    {
        if (_failHandlers.TryGetValue(assetName, out var failHandler))
        {
            failHandler?.Invoke();
        }
    }

    private void OnApplicationQuit()
    {
    }

    /// <summary>
    /// 读取缓存并解密数据流
    /// </summary>
    private IEnumerator DecryptDataCoroutine(string cachePath, string key, Action<byte[]> onComplete)
    {
        // 读取数据在任务线程
        var task = Task.Run(() => ReadCompressedDataAsync(cachePath));
        while (!task.IsCompleted)
        {
            yield return null;
        }

        var data = task.Status == TaskStatus.RanToCompletion ? task.Result : null;
        if (data == null)
        {
            Debug.LogWarning($"未获取到缓存文件: {cachePath}");
            onComplete?.Invoke(null);
            yield break;
        }

        int dataSize = data.Length;
        var inputData = new NativeArray<byte>(data, Allocator.Persistent);
        var keyData = new NativeArray<byte>(DSConst.LMXHXor.Data, Allocator.Persistent);
        var outputData = new NativeArray<byte>(dataSize, Allocator.Persistent);
        try
        {
            var job = new ParallelXORDecryptJob
            {
                InputData = inputData,
                KeyData = keyData,
                OutputData = outputData
            };
            JobHandle handle = job.Schedule(dataSize, 4096);
            while (!handle.IsCompleted)
            {
                yield return null;
            }

            handle.Complete();
            onComplete?.Invoke(outputData.ToArray());
        }
        finally
        {
            inputData.Dispose();
            keyData.Dispose();
            outputData.Dispose();
        }
    }


    /// <summary>
    /// 写入缓存并解密下载的数据
    /// </summary>
    private IEnumerator DecryptDataCoroutine(string cachePath, byte[] data, string key, Action<byte[]> onComplete)
    {
        // 写入缓存
        var writeTask = Task.Run(() => WriteCompressedDataAsync(cachePath, data));
        while (!writeTask.IsCompleted)
        {
            yield return null;
        }

        // XOR解密
        var task = Task.Run(() => XOREncryptAsync(data, key));
        while (!task.IsCompleted)
        {
            yield return null;
        }

        onComplete?.Invoke(task.Status == TaskStatus.RanToCompletion ? task.Result : null);
    }

    /// <summary>
    /// XOR加解密
    /// </summary>
    private async Task<byte[]> XOREncryptAsync(byte[] data, string key)
    {
        byte[] keyBytes = DSConst.LMXHXor.Data;
        byte[] result = new byte[data.Length];
        await Task.Run(() =>
        {
            Parallel.For(0, data.Length, i =>
            {
                result[i] = (byte)(data[i] ^ keyBytes[i % keyBytes.Length]);
            });
        });

        return result;
    }

    /// <summary>
    /// 异步读取并解压缓存文件
    /// </summary>
    private async Task<byte[]> ReadCompressedDataAsync(string cachePath)
    {
        using (FileStream fs = new FileStream(cachePath,
                   FileMode.Open,
                   FileAccess.Read,
                   FileShare.Read,
                   bufferSize: 65536, // 64KB缓冲区
                   useAsync: true)) // 强制异步
        using (GZipStream gzip = new GZipStream(fs, CompressionMode.Decompress))
        using (MemoryStream ms = new MemoryStream(fs.Length < 1024 * 1024 * 10
                   ? 1024 * 1024 * 10
                   : (int)fs.Length)) // 预分配缓冲区
        {
            await gzip.CopyToAsync(ms);


            return ms.ToArray();
        }
    }

    /// <summary>
    /// 异步写入加密数据到缓存文件
    /// </summary>
    private async Task WriteCompressedDataAsync(string cachePath, byte[] data)
    {
        // 保持与读取一致的缓冲配置
        using (FileStream fs = new FileStream(cachePath,
                   FileMode.Create,
                   FileAccess.Write,
                   FileShare.None,
                   bufferSize: 65536,
                   useAsync: true))
        // 开启异步IO
        using (GZipStream gzip = new GZipStream(fs, CompressionLevel.Optimal))
        {
            await gzip.WriteAsync(data, 0, data.Length);
        }
    }
}
