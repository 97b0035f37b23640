/*
 * Builds UDP messages for login, movement and position updates and hands their bytes to
 * SocketManager. The update messages write the player id first, while login writes the token
 * before it. SendMessage drops any message silently while the socket is not connected.
 */
using UnityEngine;

public class SendDataUDP
{
    public static void Login(string playerId, string tokenUDP)
    {
        MessageUDP messageUDP = new MessageUDP(10);
        messageUDP.writeUTF(tokenUDP);
        messageUDP.writeUTF(playerId);
        Debug.Log("Gửi dữ liệu Login lên UDP Server" + playerId);
        SendDataUDP.SendMessage(messageUDP);
    }

    public static void UpdateMove(string playerId, int s)
    {
        MessageUDP messageUDP = new MessageUDP(2);
        messageUDP.writeUTF(playerId);
        messageUDP.writeByte(s);
        SendDataUDP.SendMessage(messageUDP);
    }

    public static void UpdatePos(string playerId, int x, int y)
    {
        MessageUDP messageUDP = new MessageUDP(1);
        messageUDP.writeUTF(playerId);
        // Coordinates arrive as thousandths and go out as floats, so an x of 12500 is sent as
        // 12.5.
        messageUDP.writeFloat((float)x / 1000f);
        messageUDP.writeFloat((float)y / 1000f);
        SendDataUDP.SendMessage(messageUDP);
    }

    public static void UpdatePosStatic(string playerId, int x, int y)
    {
        MessageUDP messageUDP = new MessageUDP(15);
        messageUDP.writeUTF(playerId);
        messageUDP.writeFloat((float)x / 1000f);
        messageUDP.writeFloat((float)y / 1000f);
        SendDataUDP.SendMessage(messageUDP);
    }

    public static void SendMessage(MessageUDP messageUDP)
    {
        if (!SocketManager.Instance.IsConnceted)
        {
            return;
        }
        // A non-empty array is expected here, because toByteArray always prepends the code byte.
        byte[] array = messageUDP.toByteArray();
        if (array == null)
        {
            Debug.LogError("Message null");
            return;
        }
        byte[] array2 = array;
        // array2 refers to the same array, so the callee can reassign array2 without touching
        // array. The length passed is the original array's length.
        SocketManager.Instance.SendDataUDP(ref array2, array.Length);
    }
}
