/*
 * Keeps socket, buffer and state fields for an asynchronous connection, but every method body
 * shown is empty or returns a constant. The connection, close and update checks return false, the
 * state query returns the default value, and connect, send and the callback do nothing.
 */
using System;
using System.Net;
using System.Net.Sockets;

public class AsyncConnection
{
    public delegate void ConnectCallBack(bool success);
    
    /// <summary>
    /// The field is static, so one callback is shared across all instances, and it is only set
    /// through Del, which has no getter.
    /// </summary>
    private static ConnectCallBack _Del;

    public static ConnectCallBack Del
    {
        set { _Del = value; }
    }

    protected  byte[] _Buffer;
    protected int  _ReadSize;
    protected  int  _PackgeLen;
    protected const int Default_TimeOut = 5000;
    protected  byte[] _LenBuffer;
    protected Socket _Socket;
    protected NetConnectionState _NetState;
    private float _CostTime = 0f;
    public bool IsConnected()
    {
        return false;
    }

    public NetConnectionState GetNetState()
    {
        return default;
    }

    public void StartConnect(IPEndPoint endPoint)
    {
        
    }
    

    private void CallBackMethod(IAsyncResult asyncresult)
    {
    }

    public bool CloseConnect()
    {
        return false;
    }

    public bool Update()
    {
        return false;
    }

    public void SendMsg(int target, int type, byte[] msg)
    {
    }
}
