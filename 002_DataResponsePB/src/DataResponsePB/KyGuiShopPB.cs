/*
 * Protobuf-net message for one KyGui shop entry. It holds three int type codes, a long id, a price
 * type and an int price, numbered 1 to 6.
 */
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class KyGuiShopPB : ProtoBuf.IExtensible
	{
		private int _kyGuiType;

		private int _timeKyGuiType;

		private int _itemType;

		/// <summary>
		/// The only long field here; the other five fields are ints.
		/// </summary>
		private long _id;

		private int _typePrice;

		private int _price;

		private ProtoBuf.IExtension __pbn__extensionData;

		[ProtoMember(1)]
		public int kyGuiType
		{
			get
			{
				return _kyGuiType;
			}
			set
			{
				_kyGuiType = value;
			}
		}

		[ProtoMember(2)]
		public int timeKyGuiType
		{
			get
			{
				return _timeKyGuiType;
			}
			set
			{
				_timeKyGuiType = value;
			}
		}

		[ProtoMember(3)]
		public int itemType
		{
			get
			{
				return _itemType;
			}
			set
			{
				_itemType = value;
			}
		}

		/// <summary>
		/// Name gives the lower-case schema name "id", while the wire identity stays field number
		/// 4.
		/// </summary>
		[ProtoMember(4, Name = "id")]
		public long Id
		{
			get
			{
				return _id;
			}
			set
			{
				_id = value;
			}
		}

		[ProtoMember(5)]
		public int typePrice
		{
			get
			{
				return _typePrice;
			}
			set
			{
				_typePrice = value;
			}
		}

		/// <summary>
		/// An int, so a price above 2,147,483,647 cannot be carried; BuyItemShopReponsePB uses a
		/// long for its coin amount.
		/// </summary>
		[ProtoMember(6, Name = "price")]
		public int Price
		{
			get
			{
				return _price;
			}
			set
			{
				_price = value;
			}
		}

		public KyGuiShopPB()
		{
		}

		/// <summary>
		/// Holds fields not declared in this class so they are not dropped when the message is
		/// re-sent.
		/// </summary>
		ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}
	}
}
