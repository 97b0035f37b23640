/*
 * Protobuf message holding a flag, a 32-bit integer and a 64-bit integer at field numbers 1 to 3.
 * Unknown fields are kept in the extension store, so they survive a read followed by a rewrite.
 */
using ProtoBuf;

namespace DataResponsePB;

[global::ProtoBuf.ProtoContract()]
public class PBBoolIntLong : global::ProtoBuf.IExtensible
{
    private IExtension __pbn__extensionData;
    private bool _state;
    private int _point;
    private long _time;

    /// <summary>
    /// The wire format uses the field number, not the name, so renumbering a member breaks existing
    /// data.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name = @"state")]
    public bool State
    {
        get => _state;
        set => _state = value;
    }

    [global::ProtoBuf.ProtoMember(2, Name = @"point")]
    public int Point
    {
        get => _point;
        set => _point = value;
    }

    [global::ProtoBuf.ProtoMember(3, Name = @"time")]
    public long Time
    {
        get => _time;
        set => _time = value;
    }

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }
}
