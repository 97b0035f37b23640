/*
 * Keeps one TCP link to a game server and moves framed bytes over it with three worker threads.
 * Connect closes any earlier link, empties the send queue and starts a non-blocking connect that a
 * 1000 ms timer can cancel. The BeginConnect callback then marks the link Connect and starts the
 * receive, send and keep-alive threads. The receive thread gathers bytes in _databuffer, cuts
 * length-prefixed frames off its front and hands each payload to NetworkManager.Receive, while the
 * send thread takes the byte arrays that SendMsgBase queues from other threads. Two states steer
 * it: _NetState for this link, and ClientSocketAdmin.Instance.State, which the worker loops read
 * to decide whether to keep running; static helpers serialize protobuf and apply the XOR key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// Its fields are used from the main thread, the connect callback and the three workers, and the
/// only lock taken anywhere is on _sendQuene.
/// </summary>
public class SocketManager
{
    public delegate void VoidDel();

    private static SocketManager _instance;
    private string _currIP;
    private int _currPort;
    public VoidDel _onConnectedSuccess;
    private bool _isConnected;
    private Socket clientSocket;
    private Thread receiveThread;
    private Thread sendThread;
    private Thread keepAliveThread;
    /// <summary>
    /// Bytes received and not yet cut into frames; a frame split across reads waits here until its
    /// last part arrives.
    /// </summary>
    private List<byte> _databuffer;
    private Queue<byte[]> _sendQuene;
    /// <summary>
    /// Each Receive reads at most 10240 bytes, so a larger frame is assembled from several reads in
    /// _databuffer.
    /// </summary>
    private byte[] _tmpReceiveBuff;
    /// <summary>
    /// A single holder reused for every frame received and sent; it keeps only the latest one.
    /// </summary>
    private sSocketData _socketData;
    private byte[] _tmpId;
    private SocketTimeOutObj timeoutObj;
    protected NetConnectionState _NetState;
    /// <summary>
    /// Key used by xor; while it is null or empty, xor hands back its input as is.
    /// </summary>
    private static byte[] _xorKey;
    /// <summary>
    /// Pause in ms at the top of each send loop; as one message is taken per pass, at most about
    /// 100 messages per second go out at 10 ms.
    /// </summary>
    private int _sendSleepTime = 10;
    public Func<int, object, object> _ResponseParseDel;

    /// <summary>
    /// Created and given its buffers by Init on first access; Connect and SendMsgBase use the queue
    /// and frame holder that Init allocates.
    /// </summary>
    public static SocketManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new SocketManager();
                _instance.Init();
            }

            return _instance;
        }
    }

    public bool IsConnceted
    {
        get { return _isConnected; }
    }

    //==连接状态==
    public NetConnectionState NetState => _NetState;

    /// <summary>
    /// Allocates the buffers and queue; calling it again drops anything buffered or queued.
    /// </summary>
    public void Init()
    {
        _databuffer = new List<byte>();
        _sendQuene = new Queue<byte[]>();
        _tmpReceiveBuff = new byte[1024 * 10];
        _socketData = new sSocketData();
        _tmpId = new byte[4];
    }

    /// <summary>
    /// One try covers every step, so the first step that throws skips those after it and only a
    /// warning is logged.
    /// </summary>
    void _close()
    {
        try
        {
            // A socket that is not yet connected, such as one still connecting, is left open here.
            if (clientSocket != null && clientSocket.Connected)
            {
                clientSocket.Shutdown(SocketShutdown.Both);
                clientSocket.Close(); //关闭自身，销毁当前的Socket
            }

            if (receiveThread != null)
                receiveThread.Abort();

            if (sendThread != null)
                sendThread.Abort();

            if (keepAliveThread != null)
                keepAliveThread.Abort();
        }
        catch (Exception e)
        {
            Debug.LogWarning(e.Message);
        }
    }

    void _ReConnect()
    {
    }

    void _onConnet()
    {
        clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        IAsyncResult result = clientSocket.BeginConnect(_currIP, _currPort, _onConnect_Sucess, null);

        var detalTime = 1000;
        timeoutObj = new GameObject("SocketTimeOutObj").AddComponent<SocketTimeOutObj>();
        timeoutObj.transform.SetParent(CanvasNotice.Instance.transform, false);
        timeoutObj.TimeoutSec = detalTime;
        timeoutObj.OnTimeoutDel -= _onConnect_Outtime;
        timeoutObj.OnTimeoutDel += _onConnect_Outtime;

        timeoutObj.gameObject.SetActive(true);
    }

    /// <summary>
    /// Runs on a thread-pool thread when BeginConnect completes; if Close ran in between, it finds
    /// _NetState Null, hides the dialog and returns without starting any thread.
    /// </summary>
    void _onConnect_Sucess(IAsyncResult iar)
    {
        #region Socket关闭或失败处理

        if (_NetState == NetConnectionState.SocketClosing)
        {
            ClientSocketAdmin.Instance.State = NetConnectionState.Null;
            // Thread.Abort throws on .NET (PlatformNotSupportedException); caught as in _close, so
            // this callback's thread is not brought down.
            try
            {
                receiveThread.Abort();
            }
            catch (Exception e)
            {
                Debug.LogWarning(e.Message);
            }
            return;
        }

        if (_NetState == NetConnectionState.Null)
        {
            CanvasNotice.Instance.yesNoObj.SetActive(false);
            return;
        }

        // Unhooks the timer object made by _onConnet so it no longer reports a timeout for this
        // link.
        if (timeoutObj != null)
            timeoutObj.OnTimeoutDel -= _onConnect_Outtime;

        #endregion

        // Setting Connect here is what TimeOutRealized checks, so a 1000 ms timer that fires later
        // leaves this link open.
        _NetState = NetConnectionState.Connect;
        _isConnected = true;

        CanvasNotice.Instance.yesNoObj.SetActive(false);

        // Any admin state other than Null keeps the send loop going; PingThread moves StartPinging
        // to OnPinging within about a second.
        ClientSocketAdmin.Instance.State = NetConnectionState.StartPinging;
        // The receive thread waits in Receive for data; the loop treats any exception as the end of
        // the thread.
        clientSocket.Blocking = true;

        // Called on this callback's thread before the workers start; anything it queues through
        // SendMsgBase waits in _sendQuene until the send thread runs.
        if (_onConnectedSuccess != null)
            _onConnectedSuccess();

        // Each worker is a background thread, so none of them keeps the process alive, and each
        // name ends with the id of the callback thread.
        receiveThread = new Thread(_onReceiveSocket);
        receiveThread.Name = "receiveThread" + Thread.CurrentThread.ManagedThreadId;
        receiveThread.Priority = System.Threading.ThreadPriority.Highest;
        receiveThread.IsBackground = true;
        receiveThread.Start();

        sendThread = new Thread(_onSendSocket);
        sendThread.Name = "sendThread" + Thread.CurrentThread.ManagedThreadId;
        sendThread.Priority = System.Threading.ThreadPriority.Highest;
        sendThread.IsBackground = true;
        sendThread.Start();

        keepAliveThread = new Thread(PingThread);
        keepAliveThread.Name = "keepAliveThread" + Thread.CurrentThread.ManagedThreadId;
        keepAliveThread.Priority = System.Threading.ThreadPriority.Highest;
        keepAliveThread.IsBackground = true;
        keepAliveThread.Start();
    }

    /// <summary>
    /// Handler hooked up by _onConnet: marks the link timed out, disconnects while keeping the
    /// socket reusable, and shows the retry dialog.
    /// </summary>
    void _onConnect_Outtime()
    {
        _NetState = NetConnectionState.ConnectOutTime;

        clientSocket.Disconnect(true);

        CanvasNotice.Instance.ShowNoticeYesNo("Không thể kết nối tới máy chủ!", _ReConnect);
        _ReConnect();
    }

    void _onConnect_Fail()
    {
        _NetState = NetConnectionState.Null;

        CanvasNotice.Instance.ShowNoticeYesNo("Không thể kết nối tới máy chủ!", _ReConnect);
        _ReConnect();
    }

    void _onSendMsg(IAsyncResult asyncSend)
    {
        try
        {
            int bytes;
            bytes = clientSocket.EndSend(asyncSend);
        }
        catch (System.Exception e)
        {
            Debug.LogWarning("发送线程结束" + e.Message);
        }
    }

    /// <summary>
    /// errorCount counts passes in a row that bring no data; one read that yields bytes resets it,
    /// and the 51st empty pass closes the link.
    /// </summary>
    void _onReceiveSocket()
    {
        bool run = true;
        int errorCount = 0;
        while (run)
        {
            // If the socket stays unconnected, each empty pass sleeps 20 ms, so Close comes after
            // about 51 × 20 ms ≈ 1 s; zero-byte reads pause 10 ms each, about 0.5 s in all.
            if (errorCount > 50)
            {
                run = false;
                Close();
                return;
            }
            try
            {
                if (clientSocket != null)
                {
                    bool clt = clientSocket.Connected;
                    if (clt)
                    {
                        System.Threading.Thread.Sleep(10);
                        int tmpnew = clientSocket.Receive(_tmpReceiveBuff);
                        if (tmpnew > 0)
                        {
                            errorCount = 0;
                            // Only the tmpnew bytes just read are appended, not the whole
                            // 10240-byte array.
                            _databuffer.AddRange(new ArraySegment<byte>(_tmpReceiveBuff, 0, tmpnew));

                            // Each pass takes one whole frame (the 2-byte little-endian length, then
                            // the serialized GameServerResponse) off the front of the buffer, or
                            // waits for the rest of it.
                            while (_databuffer.Count >= NetConstants.HEAD_DATA_LEN)
                            {
                                // Example: first bytes 0x2C, 0x01 give 0x2C | 0x01 << 8 = 300, so
                                // the loop waits until HEAD_DATA_LEN + 300 bytes are buffered; the
                                // length does not count the header.
                                int length = _databuffer[0] | (_databuffer[1] << 8);
                                if (_databuffer.Count < NetConstants.HEAD_DATA_LEN + length)
                                    break;
                                _socketData._dataLength = length;
                                _socketData._data = _databuffer.GetRange(NetConstants.HEAD_DATA_LEN, length).ToArray();
                                // Removing header and payload leaves the next frame, or part of
                                // one, at the front for the next pass.
                                _databuffer.RemoveRange(0, NetConstants.HEAD_DATA_LEN + length);
                                // Once the admin state is Null, the rest of the buffer is dropped
                                // and the thread ends after this read.
                                if (ClientSocketAdmin.Instance.State != NetConnectionState.Null)
                                {
                                    // Called on the receive thread, so whatever
                                    // NetworkManager.Receive does runs off the main thread.
                                    NetworkManager.Instance.Receive(_socketData._data);
                                }
                                else
                                {
                                    _databuffer.Clear();
                                    run = false;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            errorCount++;
                            Debug.LogWarning("收到0字节");
                        }
                    }
                    else
                    {
                        errorCount++;
                        Thread.Sleep(20);
                    }
                }
                else
                {
                    errorCount++;
                    Thread.Sleep(20);
                }
            }
            catch (Exception e)
            {
                Debug.LogWarning("接收线程结束" + e.Message);
                run = false;
            }
        }
    }

    void _onSendSocket()
    {
        // The socket this thread sends on. Thread.Abort does not stop a thread on .NET, so the
        // thread ends itself once a new connection has replaced its socket, leaving the queue to
        // the new connection's thread.
        Socket socket = clientSocket;
        bool run = true;
        int errorCount = 0;
        while (run)
        {
            if (errorCount > 50)
            {
                run = false;
                Close();
                return;
            }

            if (_sendSleepTime > 0)
                System.Threading.Thread.Sleep(_sendSleepTime);

            // Only admin state Null ends the loop here; after Close it reads SocketClosing, so the
            // thread runs on until its socket is replaced or a send throws.
            if (ClientSocketAdmin.Instance.State != NetConnectionState.Null)
            {
                if (_sendQuene == null)
                    continue;

                // A send thread of an earlier link ends once a new one has replaced its socket.
                if (socket != clientSocket)
                    return;
                // The queue is shared with the main thread that fills it, so it is read under its lock.
                byte[] bytes = null;
                lock (_sendQuene)
                {
                    if (_sendQuene.Count > 0)
                        bytes = _sendQuene.Dequeue();
                }
                if (bytes != null)
                {
                    try
                    {
                        clientSocket.Send(bytes, bytes.Length, SocketFlags.None);
                    }
                    catch (Exception e)
                    {
                        // The socket was closed (Close, or a new Connect): the thread ends with it.
                        Debug.LogWarning("发送线程结束" + e.Message);
                        return;
                    }
                    // BeatTime holds the Unix second of the last send that did not throw.
                    ClientSocketAdmin.Instance.BeatTime = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                }
            }
            else
            {
                run = false;
            }
        }
    }

    /// <summary>
    /// protobuf序列化数据
    /// </summary>
    public static byte[] ProtoBuf_Serializer(IExtensible data)
    {
        // Any serializer error comes out as a plain Exception that carries only the message text,
        // not the original as inner exception.
        byte[] retVal = null;
        try
        {
            using (System.IO.MemoryStream memory = new System.IO.MemoryStream())
            {
                Serializer.Serialize(memory, data);
                retVal = memory.ToArray();
            }
        }
        catch (System.Exception e)
        {
            throw new Exception("ProtoBuf_Serializer错误：" + e.Message);
        }

        return retVal;
    }

    /// <summary>
    /// protobuf反序列化
    /// </summary>
    public static T ProtoBuf_Deserialize<T>(byte[] _data)
    {
        try
        {
            // Reads T from the whole array; errors are rethrown the same way as in
            // ProtoBuf_Serializer.
            using (System.IO.MemoryStream memory = new System.IO.MemoryStream(_data))
            {
                T retVal = Serializer.Deserialize<T>(memory);
                return retVal;
            }
        }
        catch (System.Exception e)
        {
            throw new Exception("ProtoBuf_Deserialize错误：" + e.Message);
        }
    }

    public void Connect(string _currIP, int _currPort)
    {
        // Close comes first, leaving _NetState Null and the admin state SocketClosing; the admin
        // state stays so until the connect callback sets StartPinging.
        Close();
        _NetState = NetConnectionState.Connecting;
        this._currIP = _currIP;
        this._currPort = _currPort;

        // Messages queued for the earlier link are dropped, so they are not sent on the new one.
        ClearData();

        clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        // The socket connects non-blocking, and the success callback turns it blocking for the
        // receive thread.
        clientSocket.Blocking = false;
        IAsyncResult result = clientSocket.BeginConnect(_currIP, _currPort, _onConnect_Sucess, null);

        var detalTime = 1000;
        // If this link is not in the Connect state after 1000 ms, it is closed; a success callback
        // that arrives later sees SocketClosing and bails out. The timer of an earlier link leaves a
        // newer one alone.
        Socket attempt = clientSocket;
        // The continuation runs on a thread-pool thread about 1000 ms later, whatever the connect
        // outcome.
        System.Threading.Tasks.Task.Delay(detalTime).ContinueWith(_ => TimeOutRealized(attempt));
    }

    /// <summary>
    /// Logs every time it fires, even when it finds the link connected or replaced and closes
    /// nothing.
    /// </summary>
    private void TimeOutRealized(Socket attempt)
    {
        Debug.Log("验证超时");
        if (attempt == clientSocket && _NetState != NetConnectionState.Connect)
        {
            Close();
        }
    }

    /// <summary>
    /// 发送消息
    /// </summary>
    /// <param name="_data"></param>
    /// <returns></returns>
    public void SendMsgBase(byte[] _data)
    {
        // The frame goes out as it is: NetworkManager.SendOut has put the 2-byte length before it.
        // Reuses the single shared frame holder, so calls from two threads at once could swap
        // each other's payload.
        _socketData._data = _data;
        _socketData._dataLength = _data.Length;

        byte[] data = _socketData._data;

        // Once the send thread runs, queued data goes out within about one send pause; data queued
        // before a Connect is dropped by its ClearData.
        lock (_sendQuene)
            _sendQuene.Enqueue(data);
    }

    //----------关闭资源
    public void Close()
    {
        // Can run with nothing open, since _close checks each reference before using it.
        _close();
        _isConnected = false;
        // SocketClosing is not Null, so the worker loops do not stop on it; they end through
        // exceptions from the closed socket, or for the send thread when Connect replaces its
        // socket.
        ClientSocketAdmin.Instance.State = NetConnectionState.SocketClosing;
        _NetState = NetConnectionState.Null;
    }

    /// <summary>
    /// Empties the send queue and aborts the workers of the last link; the receive buffer is left
    /// as it is.
    /// </summary>
    private void ClearData()
    {
        try
        {
            while (_sendQuene.Count > 0)
            {
                _sendQuene.Dequeue();
            }
            // Thread.Abort throws on .NET (PlatformNotSupportedException); it is caught here as in
            // _close, and the old threads end with their socket.
            receiveThread?.Abort();
            sendThread?.Abort();
            keepAliveThread?.Abort();
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message);
        }
    }

    /// <summary>
    /// XORs whole key-sized blocks of a copy and leaves a shorter tail untouched: with a 4-byte key
    /// and 10 bytes, len is 2, blocks at 0 and 4 are changed, and at i = 2 start 8 needs 12 &gt; 10
    /// bytes, so bytes 8–9 stay as they were.
    /// </summary>
    public static byte[] xor(byte[] bs)
    {
        if (_xorKey == null || _xorKey.Length == 0)
            return bs;

        byte[] temp = (byte[])bs.Clone();

        int length = temp.Length;
        int len = length / _xorKey.Length;
        for (int i = 0; i <= len; i++)
        {
            int start = i * _xorKey.Length;
            if (temp.Length < start + _xorKey.Length)
                break;

            for (int j = 0; j < _xorKey.Length; j++)
            {
                temp[start + j] = (byte)(temp[start + j] ^ _xorKey[j]);
            }
        }

        return temp;
    }

    /// <summary>
    /// Never exits by itself; every second it moves the admin state from StartPinging to OnPinging
    /// and leaves other states alone.
    /// </summary>
    private void PingThread()
    {
        while (true)
        {
            Thread.Sleep(1000);
            if (ClientSocketAdmin.Instance.State == NetConnectionState.StartPinging)
            {
                ClientSocketAdmin.Instance.State = NetConnectionState.OnPinging;
            }
        }
    }
}
