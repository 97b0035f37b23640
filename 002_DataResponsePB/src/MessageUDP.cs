/*
 * Builds and reads one UDP message made of a signed code byte followed by a body of typed fields.
 * Each write call appends to an in-memory stream through dos, and toByteArray puts the code in
 * front of everything written so far. Read calls consume, through dis, the bytes given to the
 * second constructor, in the order the sender wrote them. Two messages count as equal whenever
 * their codes match, whatever their bodies hold.
 */
using System;
using System.IO;

public class MessageUDP
{
    /// <summary>
    /// This is the outgoing form: the read side wraps an empty stream, so read calls have no bytes
    /// to consume.
    /// </summary>
    public MessageUDP(sbyte code)
    {
        this.code = code;
        this.iss = new BinaryReaderEx(new MemoryStream());
        this.os = new BinaryWriterIns(new MemoryStream());
        this.dos = new DataOutputStream(this.os);
        this.dis = new DataInputStream(this.iss);
    }

    /// <summary>
    /// This is the incoming form: data becomes the read stream, and a fresh write stream is still
    /// made, so the message can be written to as well.
    /// </summary>
    public MessageUDP(sbyte code, byte[] data)
    {
        this.code = code;
        this.ms = new MemoryStream(data);
        this.iss = new BinaryReaderEx(this.ms);
        this.os = new BinaryWriterIns(new MemoryStream());
        this.dos = new DataOutputStream(this.os);
        this.dis = new DataInputStream(this.iss);
    }

    public byte[] toByteArray()
    {
        // ToArray returns every byte written, whatever the stream position. For example, code 10
        // with a 4-byte body gives a 5-byte array that starts with 10.
        byte[] array = ((MemoryStream)this.os.BaseStream).ToArray();
        byte[] array2 = new byte[array.LongLength + 1L];
        array2[0] = (byte)this.code;
        Array.Copy(array, 0L, array2, 1L, array.LongLength);
        return array2;
    }

    public override bool Equals(object obj)
    {
        // Equality and the hash both rest on code alone, so in a set or dictionary all messages
        // with the same code act as one key.
        return obj is MessageUDP && this.GetHashCode() == obj.GetHashCode();
    }

    public override int GetHashCode()
    {
        return (int)this.code;
    }

    public string readUTF()
    {
        return this.dis.ReadUTF();
    }

    public int readInt()
    {
        return this.dis.ReadInt();
    }

    public float readFloat()
    {
        return this.dis.ReadFloat();
    }

    public long readLong()
    {
        return this.dis.ReadLong();
    }

    public sbyte readByte()
    {
        return this.dis.ReadByte();
    }

    public short readShort()
    {
        return this.dis.ReadShort();
    }

    public bool readBoolean()
    {
        return this.dis.ReadBoolean();
    }

    public ushort readUnsignedShort()
    {
        // Reads a signed short and reinterprets its bits, so -1 comes back as 65535.
        return (ushort)this.dis.ReadShort();
    }

    /// <summary>
    /// endIndex is inclusive: startIndex 0 and endIndex 3 fill four bytes.
    /// </summary>
    public void read(byte[] bytes, int startIndex, int endIndex)
    {
        for (int i = startIndex; i <= endIndex; i++)
        {
            bytes[i] = (byte)this.dis.ReadByte();
        }
    }

    public void writeUTF(string s)
    {
        this.dos.WriteUTF(s);
    }

    public void writeInt(int value)
    {
        this.dos.WriteInt(value);
    }

    public void writeFloat(float value)
    {
        this.dos.WriteFloat(value);
    }

    public void writeLong(long value)
    {
        this.dos.WriteLong(value);
    }

    public void writeByte(int value)
    {
        this.dos.WriteByte(value);
    }

    public void writeShort(short value)
    {
        this.dos.WriteShort(value);
    }

    public void writeBoolean(bool value)
    {
        this.dos.WriteBoolean(value);
    }

    /// <summary>
    /// Uses the same inclusive range as read, and each byte goes out through WriteByte as an int.
    /// </summary>
    public void write(byte[] bytes, int startIndex, int endIndex)
    {
        while (startIndex <= endIndex)
        {
            this.dos.WriteByte((int)bytes[startIndex]);
            startIndex++;
        }
    }

    public sbyte code;

    public BinaryReaderEx iss;

    public BinaryWriterIns os;

    public DataOutputStream dos;

    public DataInputStream dis;

    private MemoryStream ms;
}
