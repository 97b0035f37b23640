/*
 * Builds outgoing packets with a 6-byte header of length, target and type, each converted to
 * network byte order, ahead of the payload, and unpacks incoming protobuf sNetData records.
 * GeneratePackage returns null unless NetworkSocket reports Connect. Unpack deserializes sNetData
 * from the bytes, rebuilds its head with bytes4ToInt, and for head 0 with a positive length reads
 * an XorConfigProto from the data and passes netData.Bytes to ImpluseMessage. serialStream logs
 * parse errors and returns default(T), which Unpack checks for null.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using JalnoVia.DesignPattern;
using XLib;
using ProtoBuf;

public class SocketPackageManager : Singleton<SocketPackageManager>
{
    public const int PACKAGE_LEN = 4;

    /// <summary>
    /// The length field counts the header too: target 3, type 5 and 10 data bytes give package_len
    /// 16, with the data copied in at offset 6.
    /// </summary>
    public byte[] GeneratePackage(int target, int type, byte[] data)
    {
        if (NetworkSocket.Instance.GetState() != NetConnectionState.Connect)
        {
            return null;
        }


        byte[] retData = null;

        var length = data.Length;

        //--长度(2字节)--目标(2字节)--类型(2字节)--数据体(length字节)
        int package_len = 2 + 2 + 2 + length;

        retData = new byte[package_len];

        // The length is cut to a short and then converted to network order, so it
        // only holds while package_len is no more than 65535.
        byte[] len = IPAddress.HostToNetworkOrder((short)package_len).GetBytes0(2);
        byte[] tar = IPAddress.HostToNetworkOrder((short)target).GetBytes0(2);
        byte[] typeByte = IPAddress.HostToNetworkOrder((short)type).GetBytes0(2);

        System.Array.Copy(len, 0, retData, 0, 2);
        System.Array.Copy(tar, 0, retData, 2, 2);
        System.Array.Copy(typeByte, 0x0, retData, 4, 2);
        System.Array.Copy(data, 0x0, retData, 2 + 2 + 2 + 0, length);

        return retData;
    }

    public void Unpack(byte[] package)
    {
        sNetData netData = serialStream<sNetData>(new MemoryStream(package));
        if (netData != null)
        {
            // bytes4ToInt reads big-endian, so on a little-endian machine this reverses _Head: 1
            // becomes 16777216, while 0 stays 0 for the check below.
            netData.Head = bytes4ToInt(BitConverter.GetBytes(netData._Head));
            if (netData.Head == 0)
            {
                int Length = netData.Length;
                if (Length > 0)
                {
                    var copyData = netData.Data;
                    var xor = SocketManager.ProtoBuf_Deserialize<XorConfigProto>(copyData);
                    byte[] xorEnable = SocketManager.xor(xor.xorKey);

                    netData.Data = copyData;

                    ImpluseMessage(netData.Bytes);
                }
                else
                {
                    GameDebugLog.LogWarning("错误的包");
                }
            }
        }
    }

    protected void ImpluseMessage(byte[] data)
    {
    }


    /// <summary>
    /// Big-endian read of the first four bytes: {0, 0, 1, 2} gives 258.
    /// </summary>
    public static int bytes4ToInt(byte[] data)
    {
        return (((data[0] & 0xff) << 24)
                | ((data[1] & 0xff) << 16)
                | ((data[2] & 0xff) << 8)
                | ((data[3] & 0xff) << 0));
    }

    public static T serialStream<T>(Stream stream)
    {
        try
        {
            T t = Serializer.Deserialize<T>(stream);
            return t;
        }
        catch (System.Exception e)
        {
            GameDebugLog.LogError("解析错误：" + e.Message);
        }

        return default(T);
    }
}
