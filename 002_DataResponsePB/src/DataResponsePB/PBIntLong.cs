/*
 * Protobuf key/value pair with a 32-bit key at field 1 and a 64-bit value at field 2. Unrecognised
 * fields are kept in the extension store.
 */
using ProtoBuf;

namespace DataResponsePB;

[global::ProtoBuf.ProtoContract()]
public class PBIntLong : global::ProtoBuf.IExtensible
{
    private IExtension __pbn__extensionData;
    private int _key;
    private long _value;

    [global::ProtoBuf.ProtoMember(1, Name = @"key")]
    public int Key
    {
        get => _key;
        set => _key = value;
    }

    /// <summary>
    /// Encoded as a varint, so a negative value takes ten bytes on the wire.
    /// </summary>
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
