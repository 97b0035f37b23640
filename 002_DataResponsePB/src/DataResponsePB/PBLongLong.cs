/*
 * Protobuf key/value pair of two 64-bit integers at fields 1 and 2. Unknown fields are kept so
 * they survive round trips.
 */
using ProtoBuf;

namespace DataResponsePB;

[global::ProtoBuf.ProtoContract()]
public class PBLongLong : global::ProtoBuf.IExtensible
{
    private IExtension __pbn__extensionData;
    private long _key;
    private long _value;

    /// <summary>
    /// Uses the same field numbers as PBIntLong, so data written by either type decodes with the
    /// other as long as keys fit in 32 bits.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name = @"key")]
    public long Key
    {
        get => _key;
        set => _key = value;
    }

    [global::ProtoBuf.ProtoMember(2, Name = @"value")]
    public long Value
    {
        get => _value;
        set => _value = value;
    }

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }
}
