/*
 * Talks to the login HTTP API through Unity web requests, posting form fields whose "cmd" value
 * picks the action: data_server, login or register. Each request method subscribes a completion
 * callback that passes the response text to the matching Result method. That method parses a
 * Result envelope, treats code 1 as success, and parses the inner data string again into its
 * target type. Start drives the boot path: it sends the server-list request, waits until
 * DataServerResult sets loaded, then loads the Lobby scene.
 */
using System;
using System.Collections;
using System.Net.Sockets;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using JalnoVia.DesignPattern;

public class LoginServer : Singleton<LoginServer>
{
	/// <summary>
	/// Start is a coroutine because it returns IEnumerator. DataServerResult sets loaded on success
	/// and on every failure it handles, so Lobby is loaded even when the server list could not be
	/// read.
	/// </summary>
	private IEnumerator Start()
	{
		this.GetDataServer();
		this.GetLastServer();
		yield return new WaitUntil(() => this.loaded);
		SceneManager.LoadSceneAsync("Lobby", LoadSceneMode.Single);
		yield break;
	}

	/// <summary>
	/// Sends cmd=data_server with an empty data field. The try block covers only sending and
	/// subscribing. The completed callback runs later, outside that block, and forwards the body
	/// text whatever the request outcome.
	/// </summary>
	public void GetDataServer()
	{
		string data = string.Empty;
		WWWForm wwwform = new WWWForm();
		wwwform.AddField("cmd", "data_server");
		wwwform.AddField("data", data);
		UnityWebRequest www = UnityWebRequest.Post(NetConst.LOGIN_SERVER_API, wwwform);
		try
		{
			UnityWebRequestAsyncOperation webOperation = www.SendWebRequest();
			webOperation.completed += delegate(AsyncOperation value)
			{
				string responseBodyAsString = webOperation.webRequest.downloadHandler.text;
				this.DataServerResult(responseBodyAsString);
			};
		}
		catch (Exception ex)
		{
			Debug.LogError(ex.Message);
		}
	}

	/// <summary>
	/// The password is sent as Utils.MD5(pass), not as typed. LoginResult saves the username and
	/// password fields, not these arguments, so callers set those fields before the reply arrives.
	/// </summary>
	public void LoginAPI(string name, string pass, bool isSave)
	{
		WWWForm wwwform = new WWWForm();
		wwwform.AddField("cmd", "login");
		wwwform.AddField("username", name);
		wwwform.AddField("password", Utils.MD5(pass));
		UnityWebRequest www = UnityWebRequest.Post(NetConst.LOGIN_SERVER_API, wwwform);
		try
		{
			UnityWebRequestAsyncOperation webOperation = www.SendWebRequest();
			webOperation.completed += delegate(AsyncOperation value)
			{
				string responseBodyAsString = webOperation.webRequest.downloadHandler.text;
				this.LoginResult(responseBodyAsString);
			};
		}
		catch (Exception ex)
		{
			Debug.LogError(ex.Message);
		}
	}

	/// <summary>
	/// Sends the same fields as login plus acc_type, which is the integer value of
	/// GameClientCs.Instance.CurrentPlatform written as text.
	/// </summary>
	public void RegisterAPI(string name, string pass)
	{
		WWWForm wwwform = new WWWForm();
		wwwform.AddField("cmd", "register");
		wwwform.AddField("username", name);
		wwwform.AddField("password", Utils.MD5(pass));
		int accType = (int)GameClientCs.Instance.CurrentPlatform;
		Debug.Log("hosting is: " + GameClientCs.Instance.CurrentPlatform);
		wwwform.AddField("acc_type", accType.ToString());
		UnityWebRequest www = UnityWebRequest.Post(NetConst.LOGIN_SERVER_API, wwwform);
		try
		{
			UnityWebRequestAsyncOperation webOperation = www.SendWebRequest();
			webOperation.completed += delegate(AsyncOperation value)
			{
				string responseBodyAsString = webOperation.webRequest.downloadHandler.text;
				this.RegisterResult(responseBodyAsString);
			};
		}
		catch (Exception ex)
		{
			Debug.LogError(ex.Message);
		}
	}

	/// <summary>
	/// A parse exception is logged and leaves result null, which takes the failure branch and logs
	/// "Return empty". A reply parsed with code 0 logs "Return 0". In both cases loaded becomes
	/// true and listInfo is left as it was.
	/// </summary>
	public void DataServerResult(string response)
	{
		Result result = null;
		try
		{
			result = JsonConvert.DeserializeObject<Result>(response);
		}
		catch (Exception ex)
		{
			Debug.LogError(ex.Message);
		}
		if (result == null || result.code != 1)
		{
			Debug.LogError("Return " + ((result != null) ? result.code.ToString() : "empty"));
			this.loaded = true;
			return;
		}
		Debug.Log("data_server: " + result.data);
		// result.data is itself a JSON string, so it is parsed a second time into ListServer.
		// loaded is set after listInfo, so code waiting on loaded sees the new list.
		this.listInfo = JsonConvert.DeserializeObject<ListServer>(result.data);
		this.loaded = true;
	}

	/// <summary>
	/// Code 1 means success. Any other code logs the server message and returns without saving
	/// credentials or changing scene.
	/// </summary>
	public void RegisterResult(string response)
	{
		Result result = JsonConvert.DeserializeObject<Result>(response);
		if (result.code != 1)
		{
			Debug.LogError("Login Failed! " + result.message);
			return;
		}
		Debug.Log("Register Successfully!");
		this.loginResponse = JsonConvert.DeserializeObject<LoginResponse>(result.data);
		PlayerPrefs.SetString("lastUsername", this.username);
		PlayerPrefs.SetString("lastPassword", this.password);
		SceneManager.LoadSceneAsync("Lobby", LoadSceneMode.Single);
	}

	/// <summary>
	/// Works like RegisterResult: on code 1 it keeps the parsed LoginResponse, saves the username
	/// and password fields to PlayerPrefs, and loads Lobby.
	/// </summary>
	public void LoginResult(string response)
	{
		Result result = JsonConvert.DeserializeObject<Result>(response);
		if (result.code != 1)
		{
			Debug.LogError("Login Failed! " + result.message);
			return;
		}
		Debug.Log("Login Successfully! " + result.data);
		this.loginResponse = JsonConvert.DeserializeObject<LoginResponse>(result.data);
		PlayerPrefs.SetString("lastUsername", this.username);
		PlayerPrefs.SetString("lastPassword", this.password);
		SceneManager.LoadSceneAsync("Lobby", LoadSceneMode.Single);
	}

	/// <summary>
	/// Returns null when no list is loaded or when no entry's id equals the PlayerPrefs int zoneId,
	/// which reads 0 if it was never saved. For a match, the s values of its t entries are joined
	/// with semicolons, so "x" and "y" give Connections "x;y". LastStatus starts at -1.
	/// </summary>
	public ServerInfo GetLastServer()
	{
		ServerInfo result = null;
		if (this.listInfo != null && this.listInfo.data != null)
		{
			ListServer.cServerData cServerData = Array.Find<ListServer.cServerData>(this.listInfo.data, delegate(ListServer.cServerData x)
			{
				int zoneId = PlayerPrefs.GetInt("zoneId");
				return x.id == zoneId;
			});
			if (cServerData != null)
			{
				string[] array = Array.ConvertAll<ListServer.cServerInfo, string>(cServerData.t, (ListServer.cServerInfo element) => element.s);
				string connectionInfos = string.Join(";", array);
				result = new ServerInfo
				{
					LastStatus = -1,
					ServerId = cServerData.id,
					Connections = connectionInfos,
					Name = cServerData.n
				};
			}
		}
		return result;
	}

	/// <summary>
	/// Builds and sends the same form as the two-argument overload, and its reply also goes to
	/// RegisterResult.
	/// </summary>
	public void RegisterAPI(string name, string pass, int serverId)
	{
		WWWForm wwwform = new WWWForm();
		wwwform.AddField("cmd", "register");
		wwwform.AddField("username", name);
		wwwform.AddField("password", Utils.MD5(pass));
		int accType = (int)GameClientCs.Instance.CurrentPlatform;
		Debug.Log("hosting is: " + GameClientCs.Instance.CurrentPlatform);
		wwwform.AddField("acc_type", accType.ToString());
		UnityWebRequest www = UnityWebRequest.Post(NetConst.LOGIN_SERVER_API, wwwform);
		try
		{
			UnityWebRequestAsyncOperation webOperation = www.SendWebRequest();
			webOperation.completed += delegate(AsyncOperation value)
			{
				string responseBodyAsString = webOperation.webRequest.downloadHandler.text;
				this.RegisterResult(responseBodyAsString);
			};
		}
		catch (Exception ex)
		{
			Debug.LogError(ex.Message);
		}
	}

	/// <summary>
	/// Set only by a successful LoginResult or RegisterResult.
	/// </summary>
	public LoginResponse loginResponse;

	/// <summary>
	/// Filled by DataServerResult and read by GetLastServer.
	/// </summary>
	public ListServer listInfo;

	/// <summary>
	/// Written to PlayerPrefs as lastUsername after a successful login or register.
	/// </summary>
	[HideInInspector]
	public string username;

	/// <summary>
	/// Written to PlayerPrefs as lastPassword after a successful login or register.
	/// </summary>
	[HideInInspector]
	public string password;

	/// <summary>
	/// Set by DataServerResult; Start waits on it before loading Lobby.
	/// </summary>
	public bool loaded;
}
