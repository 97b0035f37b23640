using System.IO;
using ProtoBuf;

/// <summary>
/// The envelope of every request to the game server: NetworkManager.SendOut puts a 2-byte length
/// before it. type and target name the request; data is the serialized payload message.
/// </summary>
[ProtoContract]
public struct GameServerRequest
{
    [ProtoMember(1)]
    public int type;

    [ProtoMember(2)]
    public int target;

    [ProtoMember(3)]
    public byte[] data;
}

/// <summary>
/// The envelope of every message from the game server, after the same 2-byte length: cmdId is a
/// CMDClient code and data the serialized DataResponsePB message that code carries.
/// </summary>
[ProtoContract]
public class GameServerResponse
{
    [ProtoMember(1)]
    public int cmdId;

    [ProtoMember(2)]
    public byte[] data;
}

/// <summary>
/// A status value; status 2 is the keep-alive ping (NetworkManager.SendKeepingAlive).
/// </summary>
[ProtoContract]
public class StatusResponse
{
    [ProtoMember(1)]
    public int status;
}

/// <summary>
/// The payload of a request that carries nothing but its target and type.
/// </summary>
[ProtoContract]
public class TargetRequest
{
    [ProtoMember(1)]
    public int target;

    [ProtoMember(2)]
    public int type;
}

/// <summary>
/// protobuf-net serialization of the messages that go over the game socket.
/// </summary>
public static class PackageRequest
{
    public static byte[] Serialize<T>(T t)
    {
        using (MemoryStream memory = new MemoryStream())
        {
            Serializer.Serialize<T>(memory, t);
            return memory.ToArray();
        }
    }

    public static T Deserialize<T>(byte[] data)
    {
        using (MemoryStream memory = new MemoryStream(data))
        {
            return Serializer.Deserialize<T>(memory);
        }
    }
}
