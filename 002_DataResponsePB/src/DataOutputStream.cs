/*
 * Byte-counting writer. Each write method breaks its value into single-byte write calls or a block
 * write, and each of these adds to Written through IncCount. GetSize returns that running total.
 * The BinaryWriterIns passed to the constructor is stored, but no method sends bytes to it.
 */
using System;
using UnityEngine;

public class DataOutputStream
{
	public DataOutputStream(BinaryWriterIns _clientOutput)
	{
		this.WriteBuffer = new byte[8];
		this.Written = 0;
		this.ClientOutput = _clientOutput;
	}

	public void Flush()
	{
	}

	public void write(int b)
	{
		sbyte[] array = new sbyte[]
		{
			(sbyte)b
		};
		this.IncCount(array.Length);
	}

	public void write(byte[] b, int off, int len)
	{
		this.IncCount(len);
	}

	public void write(byte[] b)
	{
		this.write(b, 0, b.Length);
	}

	public void write(sbyte[] b)
	{
		// The cast through Array works because the runtime treats sbyte[] and byte[] as
		// interchangeable.
		this.write((byte[])(Array)b, 0, b.Length);
	}

	public void writeBoolean(bool v)
	{
		this.write((!v) ? 0 : 1);
	}

	public void writeByte(int v)
	{
		this.write(v);
	}

	public void writeByteNew(int v)
	{
		this.write(v);
	}

	public void writeInt(int v)
	{
		// The low byte goes first, so 0x01020304 is emitted as 4, 3, 2, 1 and Written grows by 4.
		// writeShort, writeChar and writeLong go high byte first.
		this.write((v >> 0) & 255);
		this.write((v >> 8) & 255);
		this.write((v >> 16) & 255);
		this.write((v >> 24) & 255);
	}

	public void writeBytes(string s)
	{
		// Each char yields one byte holding its low 8 bits, so "ab" adds 2 to Written.
		int num = s.Length;
		for (int i = 0; i < num; i++)
		{
			this.writeByte((int)((sbyte)s[i]));
		}
	}

	public void writeChar(int v)
	{
		this.write((v >> 8) & 255);
		this.write((v >> 0) & 255);
	}

	public void writeChars(string s)
	{
		int num = s.Length;
		for (int i = 0; i < num; i++)
		{
			this.writeChar((int)s[i]);
		}
	}

	public void writeDouble(double v)
	{
	}

	public void writeFloat(float v)
	{
		this.write(0);
		this.write(0);
		this.write(0);
		this.write(0);
	}

	public void writeLong(long v)
	{
		this.write((int)(v >> 56));
		this.write((int)(v >> 48));
		this.write((int)(v >> 40));
		this.write((int)(v >> 32));
		this.write((int)(v >> 24));
		this.write((int)(v >> 16));
		this.write((int)(v >> 8));
		this.write((int)v);
	}

	public void writeShort(short v)
	{
		this.write((int)((v >> 8) & 255));
		this.write((int)((v >> 0) & 255));
	}

	public int writeUTF(string str)
	{
		// Counts a 2-byte prefix whatever str holds, then returns 0.
		this.write(new byte[2], 0, 2);
		return 0;
	}

	private void IncCount(int value)
	{
		this.Written += value;
	}

	public int GetSize()
	{
		return this.Written;
	}

	public void Close()
	{
	}

	protected int Written;

	protected byte[] WriteBuffer;

	private BinaryWriterIns ClientOutput;
}
