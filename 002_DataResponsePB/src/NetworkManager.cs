using System;
using UnityEngine;
using JalnoVia.DesignPattern;

public class NetworkManager : SingletonPersisten<NetworkManager>
{
    private void Start()
    {
    }

    /// <summary>
    /// Sends a ping only on every fourth call while connected; when disconnected, every call tries
    /// to reconnect.
    /// </summary>
    private void SendKeepingAlivePackage()
    {
        if (SocketManager.Instance.IsConnceted)
        {
            // The counter cycles 1, 2, 3, 0, and the ping goes out on 0, so the first ping is on
            // the fourth call.
            this._AliveCounter = ((this._AliveCounter + 1 == 4) ? 0 : (this._AliveCounter + 1));
            if (this._AliveCounter == 0)
            {
                Debug.Log("send Keeping alive...");
                this.SendOut<StatusResponse>(new StatusResponse
                {
                    status = 2
                }, 5, 0);
            }
        }
        else
        {
            NetworkController.Instance.Connect();
        }
    }

    /// <summary>
    /// Target of the game server, the one the keep-alive is sent to; requests go there with the
    /// command code of the data they ask for as the type.
    /// </summary>
    public const int GameServerTarget = 5;

    /// <summary>
    /// Frame layout: a 2-byte length prefix, then the serialized GameServerRequest that wraps the
    /// serialized payload.
    /// </summary>
    public void SendOut<T>(T t, int target, int type)
    {
        GameServerRequest gameServerRequest = default(GameServerRequest);
        gameServerRequest.type = type;
        gameServerRequest.target = target;
        gameServerRequest.data = PackageRequest.Serialize<T>(t);
        byte[] sendPackageData = PackageRequest.Serialize<GameServerRequest>(gameServerRequest);
        byte[] array = new byte[sendPackageData.Length + 2];
        // The length is cast to short, so payloads over 32767 bytes wrap. BitConverter uses
        // machine byte order, little-endian on common platforms.
        byte[] bytes = BitConverter.GetBytes((short)sendPackageData.Length);
        Array.Copy(bytes, array, bytes.Length);
        Array.Copy(sendPackageData, 0, array, bytes.Length, sendPackageData.Length);
        SocketManager.Instance.SendMsgBase(array);
    }

    /// <summary>
    /// The target and type are sent both in the TargetRequest body and in the envelope.
    /// </summary>
    public void SendOut(int target, int type)
    {
        this.SendOut(new TargetRequest
        {
            target = target,
            type = type
        }, target, type);
    }

    /// <summary>
    /// Unlike SendKeepingAlivePackage, this sends a ping on every call.
    /// </summary>
    public void SendKeepingAlive()
    {
        if (SocketManager.Instance.IsConnceted)
        {
            this.SendOut<StatusResponse>(new StatusResponse
            {
                status = 2
            }, 5, 0);
        }
        else
        {
            NetworkController.Instance.Connect();
        }
    }

    /// <summary>
    /// Called on SocketManager's receive thread with one frame (the serialized GameServerResponse):
    /// the payload is parsed into the message its cmdId carries and queued for MessageCenter, which
    /// dispatches it on the main thread.
    /// </summary>
    public void Receive(byte[] data)
    {
        GameServerResponse response = PackageRequest.Deserialize<GameServerResponse>(data);
        byte[] payload = response.data ?? new byte[0];
        object message = (SocketManager.Instance._ResponseParseDel != null) ? SocketManager.Instance._ResponseParseDel(response.cmdId, payload) : payload;
        lock (MessageCenter.Instance._netMessageDataQueue)
        {
            MessageCenter.Instance._netMessageDataQueue.Enqueue(NetResponse.Spawn(response.cmdId, message));
        }
    }

    private int _AliveCounter;

    private const int _SendTimes = 4;

    /// <summary>Sends a typed gift code; the reply comes back to GameManager.UpdateGiftCode.</summary>
    public void SendGiftCodeGet(string code)
    {
        SendOut(new DataResponsePB.PBString { Value = code }, GameServerTarget, CMDClient.SEND_GIFT_CODE);
    }

    /// <summary>
    /// Upgrade modifiers per collection kind, as TabCuongHoaBST applies them; nothing fills them yet.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, PlayerConform> playerconform = new System.Collections.Generic.Dictionary<int, PlayerConform>();

    public class PlayerConform
    {
        public TypeBST TypeBST;
        public int rateSuccess;
        public int rateLose;
        public int adviseEnhanced;
        public int ProtectEnhance;
        public int priceStarBao;
        public int additionSilver;
        public int additionGold;
        /// <summary>
        /// Rows of item ids; [2][4] is the protection stone and [4][4] the crystal that count as met.
        /// </summary>
        public int[][] pbHolder;
    }
}
