/*
 * Carries one array of 64-bit integers as a protobuf message. The array is written as a single
 * packed field 1, and any unrecognised fields read alongside it are kept.
 */
using ProtoBuf;

namespace DataResponsePB;

[global::ProtoBuf.ProtoContract()]
public class ListLongPB : global::ProtoBuf.IExtensible
{
    private IExtension __pbn__extensionData;
    private long[] _list;

    [global::ProtoBuf.ProtoMember(1, Name = @"list", IsPacked = true)]
    public long[] Lists
    {
        get => _list;
        set => _list = value;
    }

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }
}
