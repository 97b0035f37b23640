/*
 * Holds the result of a completed trade for protobuf-net: a list of EquipPB items added, an array
 * of long ids removed, and a map from int keys to long values.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class TradeDataCompletedPB : global::ProtoBuf.IExtensible
	{
        public TradeDataCompletedPB()
        {
        }

        private IExtension __pbn__extensionData;
        private readonly List<EquipPB> _listEquipAdds = new List<EquipPB>();
        [ProtoMember(1, Name = "listEquipAdd")]
        public List<EquipPB> listEquipAdds { get => _listEquipAdds; }
        /// <summary>
        /// The array starts empty, so readers see no null unless a caller assigns one. Arrays
        /// cannot grow in place, so deserialization assigns the result through the setter. IsPacked
        /// writes all ids as one length-delimited block instead of one tag per value.
        /// </summary>
        private long[] _listEquipRemoves = Array.Empty<long>();
        [ProtoMember(2, Name = "listEquipRemove", IsPacked = true)]
        public long[] listEquipRemoves
        {
            get => _listEquipRemoves;
            set => _listEquipRemoves = value;
        }

        /// <summary>
        /// The dictionary is created up front and has no setter. It goes on the wire under field 3
        /// as repeated key/value entries.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<int, long> _mapVatPhamUpdates = new System.Collections.Generic.Dictionary<int, long>();
        [ProtoMember(3, Name = "mapVatPhamUpdate")]
        public System.Collections.Generic.Dictionary<int, long> mapVatPhamUpdates { get => _mapVatPhamUpdates; }

        /// <summary>
        /// Unknown fields are kept in the extension data.
        /// </summary>
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }
    }
}
