/*
 * Sends JSON requests to the game's backend through UnityWebRequest coroutines and passes the raw
 * response text to a callback. HttpPost and HttpGet build each request with a bearer token and a
 * 20-second timeout. CallPostApi, CallGetApi and CallPostApi2 send those requests, wait inside the
 * coroutine, then close the shared LoadingUI whether the call succeeded or failed. Callers run
 * these through StartCoroutine. On failure, the callback of CallPostApi and CallGetApi receives
 * null, so it must handle that case.
 */
using System;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using Core.Manager;
using GameCore.UI;
using MyGame.Scripts.UI.UIPopup;

public class ApiUtils
{
    /// <summary>
    /// Release takes precedence over Local, so the release host is used when both flags are set.
    /// Local alone selects the local server, and anything else falls through to staging. This is a
    /// computed property, so each read reflects the flags as they are at that moment.
    /// </summary>
    public static string server_adress => GamePref.Release? "https://api.example": (GamePref.Local? "http://localhost:3006": "https://api-staging.example");
    // Phương thức POST tổng quát
    public static IEnumerator CallPostApi(string url, object request, Action<string> callBackFunction)
    {
        // A null request is sent as an empty JSON object rather than an empty body. JsonUtility
        // writes only public or [SerializeField] fields of serializable types, so other members of
        // the request object are dropped.
        var jsonData = request != null ? JsonUtility.ToJson(request) : "{}";
        // The using block disposes the request when the coroutine ends, so the response text must
        // be read inside it.
        using (UnityWebRequest www = HttpPost(url, jsonData))
        {
            // Suspends the coroutine until the request completes, fails or reaches the timeout set
            // in HttpPost.
            yield return www.SendWebRequest();

            // Any result other than Success takes this branch: connection errors, HTTP error
            // statuses and data processing errors.
            if (www.result != UnityWebRequest.Result.Success)
            {
                Debug.LogError($"POST Error: {www.error}");
                LoadingUI.Instance.Close();
                PopupManager.OpenPopup(UIPopupType.ReconnectNotificationUI);
                OfflineToast.Instance.ShowToast(www.error);
                // The callback receives null here and only here. A null argument therefore means
                // the request failed and the user has already seen the popup and toast.
                callBackFunction(null);
            }
            else
            {
                // The loader is closed before the callback runs, so it is already closed even if
                // the callback throws.
                LoadingUI.Instance.Close();

                // The callback runs inside this try. An exception thrown while the caller parses
                // or uses the response is caught here and shown as a toast, instead of ending the
                // coroutine with an error. The callback is not called a second time.
                try
                {
                    var result = www.downloadHandler.text;

                    // The full response body is logged only in Dev builds.
                    if (GamePref.Dev) Debug.Log("response = " + result);
             

                    callBackFunction(result);
                }
                catch (Exception e)
                {
                    Debug.LogError(e.GetBaseException());
                    OfflineToast.Instance.ShowToast(e.GetBaseException().Message);
                }
            }
        }
    }

    // Phương thức GET tổng quát
    public static IEnumerator CallGetApi(string url, Action<string> callBackFunction)
    {
        using (UnityWebRequest www = HttpGet(url))
        {
            yield return www.SendWebRequest();

            if (www.result != UnityWebRequest.Result.Success)
            {
                // Unlike CallPostApi, a failed GET shows only the reconnect popup, with no toast
                // carrying the error text.
                Debug.LogError($"GET Error: {www.error}");
                LoadingUI.Instance.Close();

                PopupManager.OpenPopup(UIPopupType.ReconnectNotificationUI);
                callBackFunction(null);
            }
            else
            {
                LoadingUI.Instance.Close();

                try
                {
                    var result = www.downloadHandler.text;
                    // As in CallPostApi, an exception thrown by the callback lands in the catch
                    // below.
                    callBackFunction(result);
                }
                catch (Exception e)
                {
                    Debug.LogError(e.GetBaseException());
                    OfflineToast.Instance.ShowToast(e.GetBaseException().Message);
                }
            }
        }
    }

    /// <summary>
    /// Follows CallGetApi's callback contract without any network call; the url is ignored. It
    /// waits 0.2 seconds of unscaled time, so it still finishes while Time.timeScale is 0, then
    /// passes a fixed history response. It does not close LoadingUI.
    /// </summary>
    public static IEnumerator CallGetApiFake(string url, Action<string> callBackFunction)
    {
        yield return new WaitForSecondsRealtime(0.2f);
        var result =@"{
    ""code"": 0,
    ""message"": ""Success"",
    ""history"": [
        {
            ""id"": 28,
            ""type_history"": 2,
            ""point"": 2,
            ""is_tax"": false,
            ""is_free"": false,
            ""created_at"": ""2024-11-19T08:49:14.951Z"",
            ""hash_history"": ""a8874916c7546082662d41b03fa67ab139a7051e3fec38a354e81db28a68bec9"",
            ""server_seed"": ""672bc76a716ca1f7d4832c9e"",
            ""is_verified"": false,
            ""verified_at"": null,
            ""target_pay"": null,
            ""history_pairing"": {
                ""id"": 28,
                ""player1"": null,
                ""player2"": null,
                ""type_game"": 2,
                ""point"": 2,
                ""is_bot"": 0,
                ""mode_code_1"": 0,
                ""mode_code_2"": 0,
                ""mode_code_3"": 0,
                ""is_tax"": 0,
                ""is_free"": 0,
                ""target_pay"": null,
                ""created_at"": ""2024-11-19T08:49:14.000Z"",
                ""version"": 0,
                ""note"": null
            },
            ""history_target"": null,
            ""history_other"": null
        },
        {
            ""id"": 1,
            ""type_history"": 3,
            ""point"": 2,
            ""is_tax"": true,
            ""is_free"": false,
            ""created_at"": ""2024-11-19T08:49:14.378Z"",
            ""hash_history"": ""671689ff814d114e0ab0de5a2b6bf3e42d2b6f8de66a7dcf510eb7662a369766"",
            ""server_seed"": ""672bc76a716ca1f7d4832c9e"",
            ""is_verified"": false,
            ""verified_at"": null,
            ""target_pay"": ""921"",
            ""history_pairing"": null,
            ""history_target"": {
                ""id"": 22,
                ""level"": 6,
                ""year"": 2024,
                ""type_call"": 1,
                ""call_args"": null,
                ""arg_add_turn"": null,
                ""data_target"": ""{}"",
                ""need_point"": 2,
                ""point_reward"": 8,
                ""created_at"": ""2024-11-19T08:49:07.000Z""
            },
            ""history_other"": null
        },
        {
            ""id"": 21,
            ""type_history"": 2,
            ""point"": 2,
            ""is_tax"": false,
            ""is_free"": false,
            ""created_at"": ""2024-11-19T08:47:32.425Z"",
            ""hash_history"": ""e01b2932048be3e08040ed4c739ef18cbcbfae77b571b776b1f7256973f00b52"",
            ""server_seed"": ""672bc6f280758f353a8f7389"",
            ""is_verified"": false,
            ""verified_at"": null,
            ""target_pay"": null,
            ""history_pairing"": {
                ""id"": 21,
                ""player1"": null,
                ""player2"": null,
                ""type_game"": 2,
                ""point"": 2,
                ""is_bot"": 0,
                ""mode_code_1"": 0,
                ""mode_code_2"": 0,
                ""mode_code_3"": 0,
                ""is_tax"": 0,
                ""is_free"": 0,
                ""target_pay"": null,
                ""created_at"": ""2024-11-19T08:47:30.000Z"",
                ""version"": 0,
                ""note"": null
            },
            ""history_target"": null,
            ""history_other"": null
        },
        {
            ""id"": 21,
            ""type_history"": 1,
            ""point"": 2,
            ""is_tax"": false,
            ""is_free"": false,
            ""created_at"": ""2024-11-19T08:47:32.376Z"",
            ""hash_history"": ""71bc390e827f50619e5fdf31fc7ccc2706fcbc663517fb5dfbad60579c1c47a4"",
            ""server_seed"": ""672bc6f280758f353a8f7389"",
            ""is_verified"": false,
            ""verified_at"": null,
            ""target_pay"": ""1200"",
            ""history_pairing"": {
                ""id"": 21,
                ""player1"": null,
                ""player2"": null,
                ""type_game"": 2,
                ""point"": 2,
                ""is_bot"": 0,
                ""mode_code_1"": 0,
                ""mode_code_2"": 0,
                ""mode_code_3"": 0,
                ""is_tax"": 0,
                ""is_free"": 0,
                ""target_pay"": ""1200"",
                ""created_at"": ""2024-11-19T08:47:30.000Z"",
                ""version"": 0,
                ""note"": null
            },
            ""history_target"": {
                ""id"": 32,
                ""level"": 5,
                ""year"": 2024,
                ""type_call"": 1,
                ""call_args"": null,
                ""arg_add_turn"": null,
                ""data_target"": ""{}"",
                ""need_point"": 2,
                ""point_reward"": 0,
                ""created_at"": ""2024-11-19T08:47:24.000Z""
            },
            ""history_other"": null
        }
    ]
}";
        callBackFunction(result);
    }


    // Tạo UnityWebRequest cho POST
    public static UnityWebRequest HttpPost(string url, string jsonData)
    {
        // The raw upload handler sends exactly the UTF-8 bytes of jsonData. The buffer download
        // handler is what makes downloadHandler.text readable after the request completes.
        var request = new UnityWebRequest(url, "POST");
        request.uploadHandler = new UploadHandlerRaw(Encoding.UTF8.GetBytes(jsonData));
        request.downloadHandler = new DownloadHandlerBuffer();
        request.SetRequestHeader("Content-Type", "application/json");
        // The token is read when the request is built. A request created before login carries
        // whatever GamePref.Token held at that time.
        request.SetRequestHeader("Authorization", $"Bearer {GamePref.Token}");
        // The timeout is in seconds. A request that runs past it ends with a non-Success result
        // and takes the callers' error branch.
        request.timeout = 20;
        Debug.Log(url);
        return request;
    }

    /// <summary>
    /// Same as the other overload but with a zero-length body; CallPostApi2 uses this one. The JSON
    /// content type is still sent.
    /// </summary>
    public static UnityWebRequest HttpPost(string url)
    {
        var request = new UnityWebRequest(url, "POST");
        request.uploadHandler = new UploadHandlerRaw(new byte[0]);
        request.downloadHandler = new DownloadHandlerBuffer();
        request.SetRequestHeader("Content-Type", "application/json");
        request.SetRequestHeader("Authorization", $"Bearer {GamePref.Token}");
        request.timeout = 20;
        Debug.Log(url);
        return request;
    }

    /// <summary>
    /// Sends no upload handler, so the GET has no body. Unlike HttpPost, it does not log the url.
    /// </summary>
    public static UnityWebRequest HttpGet(string url)
    {
        var request = new UnityWebRequest(url, "GET");
        request.downloadHandler = new DownloadHandlerBuffer();
        request.SetRequestHeader("Content-Type", "application/json");
        request.SetRequestHeader("Authorization", $"Bearer {GamePref.Token}");
        request.timeout = 20;
        return request;
    }

    /// <summary>
    /// A POST with no body and no callback. The response is only logged, and an error is only
    /// toasted, with no reconnect popup. LoadingUI closes after either branch.
    /// </summary>
    public static IEnumerator CallPostApi2(string url)
    {
        using (UnityWebRequest www = HttpPost(url))
        {
            yield return www.SendWebRequest();

            if (www.result != UnityWebRequest.Result.Success)
            {
                Debug.LogError($"POST Error: {www.error}");
                OfflineToast.Instance.ShowToast(www.error);
            }
            else
            {
                Debug.Log(www.downloadHandler.text);
            }
            LoadingUI.Instance.Close();

        }
    }
}
