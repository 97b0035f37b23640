/*
 * Same layout as the four-integer message plus a fifth 32-bit integer at field 5. A reader that
 * knows only fields 1 to 4 can still decode this data and keeps the fifth value in its own
 * extension store.
 */
using ProtoBuf;

namespace DataResponsePB;

[global::ProtoBuf.ProtoContract()]
public class PBIntIntIntIntInt : global::ProtoBuf.IExtensible
{
    /// <summary>
    /// Created lazily by GetExtensionObject only when unknown fields have to be stored, so it stays
    /// null for messages that have none.
    /// </summary>
    private IExtension __pbn__extensionData;
    private int _value1;
    private int _value2;
    private int _value3;
    private int _value4;
    private int _value5;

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

    [global::ProtoBuf.ProtoMember(5, Name = @"value5")]
    public int Value5
    {
        get => _value5;
        set => _value5 = value;
    }

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }
}
