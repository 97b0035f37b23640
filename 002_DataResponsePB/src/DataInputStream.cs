/*
 * Reader whose constructor stores a BinaryReaderEx that no method uses. The numeric readers
 * allocate a buffer as wide as their type and return zero, and readUTF is built on
 * readUnsignedShort and readFully.
 */
using System.Text;
using UnityEngine;

public class DataInputStream
{
	public DataInputStream(BinaryReaderEx _clientInput)
	{
		this.ClientInput = _clientInput;
	}

	public int Read(byte[] b)
	{
		return 0;
	}

	public void read(sbyte[] b)
	{
	}

	public int read(byte[] b, int off, int len)
	{
		return 0;
	}

	public void readFully(byte[] b)
	{
	}

	public void readFully(byte[] b, int off, int len)
	{
	}

	public sbyte readByte()
	{
		return 0;
	}

	public bool readBoolean()
	{
		return false;
	}

	public string readUTF()
	{
		// The unsigned 16-bit length prefix limits a string to 65535 bytes, which are then decoded
		// as UTF-8.
		ushort num = this.readUnsignedShort();
		byte[] array = new byte[(int)num];
		this.readFully(array, 0, (int)num);
		return Encoding.UTF8.GetString(array);
	}

	public double readDouble()
	{
		return 0.0;
	}

	public float readFloat()
	{
		byte[] array = new byte[4];
		this.readFully(array);
		return 0f;
	}

	public int readInt()
	{
		byte[] array = new byte[4];
		this.readFully(array);
		return 0;
	}

	public long readLong()
	{
		byte[] array = new byte[8];
		this.readFully(array);
		return 0L;
	}

	public short readShort()
	{
		// The unsigned value is reinterpreted as signed, so 65535 comes back as -1.
		short num = (short)this.readUnsignedShort();
		return num;
	}

	public ushort readUnsignedShort()
	{
		byte[] array = new byte[2];
		this.readFully(array);
		return 0;
	}

	public void Close()
	{
	}

	private byte[] ReadBuffer = new byte[8];

	private BinaryReaderEx ClientInput;
}
