/*
 * Protobuf message carrying a list of PBIntInt entries at field 1, each encoded as a separate
 * embedded message.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace DataResponsePB;

[global::ProtoBuf.ProtoContract()]
public class PBListIntInt : global::ProtoBuf.IExtensible
{
    private IExtension __pbn__extensionData;
    /// <summary>
    /// Never null. Because the property has no setter, protobuf-net adds decoded items to this
    /// existing list.
    /// </summary>
    private readonly List<PBIntInt> _list = [];

    [global::ProtoBuf.ProtoMember(1, Name = @"list")]
    public List<PBIntInt> Lists => _list;

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }
}
