/*
 * Carries an array of 32-bit integers as a protobuf message. IsPacked writes all of them together
 * under field 1, and the array stays null until it is assigned or filled by deserialisation.
 */
using ProtoBuf;

namespace DataResponsePB;

[global::ProtoBuf.ProtoContract()]
public class PBListInt : global::ProtoBuf.IExtensible
{
    private IExtension __pbn__extensionData;
    private int[] _list;

    [global::ProtoBuf.ProtoMember(1, Name = @"list", IsPacked = true)]
    public int[] Lists
    {
        get => _list;
        set => _list = value;
    }

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }
}
