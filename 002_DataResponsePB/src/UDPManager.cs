using System;
using System.Net.Sockets;
using System.Net;
using System.Text;
using UnityEngine;

public class UDPManager : MonoBehaviour
{
    private static UdpClient sendClient;
    static int localPort;
    static int remotePort;
    static IPEndPoint localEP;
    static IPEndPoint remoteEP;

    private static UDPManager _instance;

    private static GameHandlerUDP _gameHandlerUDP;

    /// <summary>
    /// AddComponent runs Awake at once, which sets _instance, so the first access returns the new
    /// component.
    /// </summary>
    public static UDPManager Instance
    {
        get
        {
            if (_instance == null)
            {
                var gameObj = new GameObject("@UDPManager");
                DontDestroyOnLoad(gameObj);
                gameObj.AddComponent<UDPManager>();
            }

            return _instance;
        }
    }

    private void Awake()
    {
        _instance = this;
        Init();
    }

    static void InitStuff()
    {
        localPort = 8000;
        remotePort = 9000;
        localEP = new IPEndPoint(IPAddress.Any, localPort);
        remoteEP = new IPEndPoint(IPAddress.Parse("127.0.0.1"), remotePort);

        GameDebugLog.Log($"initstuff Local IP: {localEP.Address}, Port: {localEP.Port}");
        GameDebugLog.Log($"initstuff Remote IP: {remoteEP.Address}, Port: {remoteEP.Port}");
    }

    /// <summary>
    /// Runs on a thread-pool callback thread; BeginReceive is re-armed only at the end, so an
    /// exception in decoding or handling stops further receiving.
    /// </summary>
    private static void DataReceived(IAsyncResult ar)
    {
        UdpClient c = (UdpClient)ar.AsyncState;
        IPEndPoint receivedIpEndPoint = new IPEndPoint(IPAddress.Any, 0);
        Byte[] receivedBytes = c.EndReceive(ar, ref receivedIpEndPoint);

        // Convert data to ASCII and print in console
        string receivedText = ASCIIEncoding.ASCII.GetString(receivedBytes);

        //----------有四种消息类型属性：  消息发送端、接收端、事件类型、数据

        var messageEvent = MessageUDP.Deserialize(receivedText);
        GameDebugLog.Log(DateTime.Now + "接收:" + messageEvent.eventView.ToString());


        _gameHandlerUDP.SendEvent(messageEvent);


        // Restart listening for udp data packages
        c.BeginReceive(DataReceived, ar.AsyncState);
    }


    //----------默认向服务器发送消息
    private void Init()
    {
        _gameHandlerUDP = new GameHandlerUDP();
        InitStuff();

        // The same client both listens on localPort and sends, so the bound port is also the
        // source port of outgoing datagrams.
        sendClient = new UdpClient(localPort); //监听端口

        //----------监听
        try
        {
            UdpClient updClient = sendClient;
            updClient.BeginReceive(DataReceived, updClient);
        }
        catch (Exception e)
        {
            Console.WriteLine(e.ToString());
        }
    }


    /// <summary>
    /// Connect here only fixes the default remote before each send; Item1 is only logged, and Item2
    /// alone is sent.
    /// </summary>
    public void SendData(MessageUDP messageUDP)
    {
        (string, string) messagesString = messageUDP.Serialize();

        sendClient.Connect(remoteEP);

        Debug.Log(DateTime.Now + "发送:" + messagesString.Item1 + "+" + messagesString.Item2);

        byte[] messageData = Encoding.UTF8.GetBytes(messagesString.Item2);
        sendClient.Send(messageData, messageData.Length);
    }
}
