/*
 * Protobuf message with one 32-bit integer followed by two 64-bit integers at fields 1, 2 and 3.
 * Unknown fields are kept so they survive round trips.
 */
using ProtoBuf;

namespace DataResponsePB;

[global::ProtoBuf.ProtoContract()]
public class PBIntLongLong : global::ProtoBuf.IExtensible
{
    private IExtension __pbn__extensionData;
    private int _value1;
    private long _value2;
    private long _value3;

    /// <summary>
    /// Fields 1 to 3 all use varint encoding, so changing field 1 to long would still decode
    /// existing data.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name = @"value1")]
    public int Value1
    {
        get => _value1;
        set => _value1 = value;
    }

    [global::ProtoBuf.ProtoMember(2, Name = @"value2")]
    public long Value2
    {
        get => _value2;
        set => _value2 = value;
    }

    [global::ProtoBuf.ProtoMember(3, Name = @"value3")]
    public long Value3
    {
        get => _value3;
        set => _value3 = value;
    }

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }
}
