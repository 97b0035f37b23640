using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.Networking;


public static partial class BundleUtility
{
    /// <summary>
    /// Queues bundle loads and runs them one at a time in request order; isLoad guards the single
    /// slot in use.
    /// </summary>
    public static Dictionary<string, AssetBundle> _resourceHash = new Dictionary<string, AssetBundle>();//资源

    private static List<string> _listUrl = new List<string>();//bundle的加载顺序

    private static List<Action> _listAction = new List<Action>();

    private static List<Action> _listActionFail = new List<Action>();

    private static bool isLoad = false; //加载互斥


    /// <summary>
    /// 从url资源获取gameObj
    /// </summary>
    public static void LoadGameObjInBundle(string url, Action _actionDone, Action actionFail = null)
    {
        var str = url;

        _listUrl.Add(str);
        _listAction.Add(_actionDone);
        _listActionFail.Add(actionFail);


        CheckLoad(actionFail);
    }


    /// <summary>
    /// The URL and action lists are kept in step by index; both must always be added to and removed
    /// from together.
    /// </summary>
    private static void CheckLoad(Action actionFail)
    {
        if (isLoad)
        {
            return;
        }

        if (_listUrl.Count > 0)
        {
            isLoad = true;

            var str = _listUrl[0];

            var action = _listAction[0];

            var fail = _listActionFail[0];

            _listUrl.RemoveAt(0);
            _listAction.RemoveAt(0);
            _listActionFail.RemoveAt(0);
            _LoadGameObj(str, () =>
                {
                    isLoad = false;
                    action?.Invoke();
                    // Starts the next queued load from the completion callback, so the queue keeps
                    // draining after both success and failure. The failure callback used is the
                    // one passed with each request.
                    CheckLoad(actionFail);
                },
                () =>
                {
                    isLoad = false;
                    fail?.Invoke();
                    CheckLoad(actionFail);
                });
        }
    }
}
