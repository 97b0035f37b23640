/*
 * Holds a byte array and an integer length as one serializable value.
 */
using System;

[Serializable]
public struct sSocketData
{
    public byte[] _data;

    public int _dataLength;
}
