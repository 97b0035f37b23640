/*
 * Protobuf message of four independent 32-bit integers at field numbers 1 to 4, with no
 * validation. Fields it does not recognise are held in the extension store and written back when
 * the message is serialised.
 */
using ProtoBuf;

namespace DataResponsePB;

[global::ProtoBuf.ProtoContract()]
public class PBIntIntIntInt : global::ProtoBuf.IExtensible
{
    private IExtension __pbn__extensionData;
    private int _value1;
    private int _value2;
    private int _value3;
    private int _value4;

    /// <summary>
    /// Zero is the implicit default, so protobuf-net leaves a zero out of the output, and a missing
    /// field reads back as zero.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name = @"value1")]
    public int Value1
    {
        get => _value1;
        set => _value1 = value;
    }

    [global::ProtoBuf.ProtoMember(2, Name = @"value2")]
    public int Value2
    {
        get => _value2;
        set => _value2 = value;
    }

    [global::ProtoBuf.ProtoMember(3, Name = @"value3")]
    public int Value3
    {
        get => _value3;
        set => _value3 = value;
    }

    [global::ProtoBuf.ProtoMember(4, Name = @"value4")]
    public int Value4
    {
        get => _value4;
        set => _value4 = value;
    }

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }
}
