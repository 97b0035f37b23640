/*
 * Protobuf-net message pairing a packed array of long ids with an int-to-long map.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class LockTradeDataPB : ProtoBuf.IExtensible
	{
		/// <summary>
		/// Settable and may be null, unlike the map, which exists from construction.
		/// </summary>
		private long[] _listEquips;

		private readonly Dictionary<int, long> _mapVatPhams = new Dictionary<int, long>();

		private ProtoBuf.IExtension __pbn__extensionData;

		/// <summary>
		/// IsPacked writes every element in one length-delimited block instead of one tag per
		/// element.
		/// </summary>
		[ProtoMember(1, Name = "listEquip", IsPacked = true)]
		public long[] listEquips
		{
			get
			{
				return _listEquips;
			}
			set
			{
				_listEquips = value;
			}
		}

		[ProtoMember(2, Name = "mapVatPham")]
		public Dictionary<int, long> mapVatPhams
		{
			get
			{
				return _mapVatPhams;
			}
		}

		public LockTradeDataPB()
		{
		}

		ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}
	}
}
