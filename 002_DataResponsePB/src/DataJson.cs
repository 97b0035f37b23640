/*
 * A singleton through Singleton<DataJson> that holds a protected urlNpc string and two private
 * coroutine methods, each taking a URL and an optional callback.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using JalnoVia.DesignPattern;

public class DataJson : Singleton<DataJson>
{
    protected string urlNpc;

    private void Start()
    {
    }

    private IEnumerator LoadImage(string url, UnityAction callback = null)
    {
        return null;
    }

    private IEnumerator Loadtext(string url, UnityAction<string> callback = null)
    {
        return null;
    }
}
