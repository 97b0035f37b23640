using System;
using System.Collections.Generic;
using Common;
using Google.Protobuf;
using UnityEngine;
using JalnoVia.DesignPattern;

public partial class MessageCenter : Singleton<MessageCenter>
{
	protected override void Awake()
	{
		base.Awake();
		this._netMessage_EventList = new Dictionary<int, Action<object>>();
		this._netMessageDataQueue = new Queue<NetResponse>();
	}

	public void Init()
	{
		this.RegisterHandler();
	}

	public void Clear()
	{
		this._netMessage_EventList.Clear();
		this._netMessage_EventList = new Dictionary<int, Action<object>>();
	}

	public void AddHandler(int _id, Action<object> _callback)
	{
		if (this._netMessage_EventList.ContainsKey(_id))
		{
			Dictionary<int, Action<object>> netMessage_EventList = this._netMessage_EventList;
			int id = _id;
			netMessage_EventList[id] = (Action<object>)Delegate.Combine(netMessage_EventList[id], _callback);
		}
		else
		{
			this._netMessage_EventList.Add(_id, _callback);
		}
	}

	public void RemoveHandler(int _id, Action<object> _callback)
	{
		if (this._netMessage_EventList.ContainsKey(_id))
		{
			Dictionary<int, Action<object>> netMessage_EventList = this._netMessage_EventList;
			int id = _id;
			netMessage_EventList[id] = (Action<object>)Delegate.Remove(netMessage_EventList[id], _callback);
		}
	}

	private static void LogIncomingPacket(int cmdId, object payload)
	{
		string arg = ((cmdId == 3043) ? " [SpecialMapEnterRes]" : string.Empty);
		Debug.LogWarning(string.Format("{0} {1}", cmdId, arg));
	}

	private static string GetSpecialMapDebugTag(int mapId, int typeMap)
	{
			if (G.item == null || G.item.itemList == null || G.item.itemList.pro == null || G.item.itemList.pro.maps == null)
			{
				return string.Empty;
			}
			int num = -1;
			int num2 = -1;
			if (mapId == 1)
			{
				num = 1003;
				num2 = 1004;
			}
			else
			{
				int idx = mapId - 1;
				if (mapId >= 49)
				{
					idx = mapId - 2;
				}
				num = G.item.itemList.pro.maps[idx].specificBallTrade.reward;
				num2 = G.item.itemList.pro.maps[idx].specificBallTrade.Decomposition;
			}
			return string.Format(" [map={0}, typeMap={1}, giftCode={2}, dm={3}]", new object[]
			{
				mapId,
				typeMap,
				num,
				num2
			});
	}

	private void Update()
	{
		if (this._netMessageDataQueue.Count > 0)
		{
			NetResponse netResponse = this._netMessageDataQueue.Dequeue();
			if (netResponse != null && netResponse.message != null)
			{
				int cmdId = (int)netResponse.cmdId;
				if (this._netMessage_EventList.ContainsKey(cmdId) && this._netMessage_EventList[cmdId] != null)
				{
					MessageCenter.LogIncomingPacket(cmdId, netResponse.message);
					this._netMessage_EventList[cmdId](netResponse.message);
				}
			}
		}
	}

	protected override void OnApplicationQuit()
	{
		if (NetSocket.Instance != null && NetSocket.Instance.IsConnection)
		{
			Debug.LogWarning("[MessageCenter] OnApplicationQuit send LogoutReq");
			NetSocket.Instance.Send((int)global::CommandId.LogoutReq, null);
		}
		this._netMessage_EventList.Clear();
		if (this._netMessageDataQueue != null)
		{
			this._netMessageDataQueue.Clear();
		}
	}

	private Dictionary<int, Action<object>> _netMessage_EventList;

	public Queue<NetResponse> _netMessageDataQueue;

	public Func<int, object, object> _ResponseParseDel;
}
