/*
 * Protobuf-net message for the result of a shop purchase. It holds a coin type and a long coin
 * amount as plain numbers, plus a nested GeneralItemPB, each bound to a fixed field number.
 */
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class BuyItemShopReponsePB : ProtoBuf.IExtensible
	{
		private int _typeCoin;

		private long _valueCoin;

		private GeneralItemPB _item;

		private ProtoBuf.IExtension __pbn__extensionData;

		[ProtoMember(1)]
		public int typeCoin
		{
			get
			{
				return _typeCoin;
			}
			set
			{
				_typeCoin = value;
			}
		}

		/// <summary>
		/// A long, so this amount can go past int.MaxValue, unlike the int prices in KyGuiShopPB.
		/// </summary>
		[ProtoMember(2)]
		public long valueCoin
		{
			get
			{
				return _valueCoin;
			}
			set
			{
				_valueCoin = value;
			}
		}

		[ProtoMember(3, Name = "item")]
		public GeneralItemPB Item
		{
			get
			{
				return _item;
			}
			set
			{
				_item = value;
			}
		}

		public BuyItemShopReponsePB()
		{
		}

		/// <summary>
		/// Keeps fields this class does not declare, so they survive a deserialize and reserialize;
		/// the slot is created only when createIfMissing is true.
		/// </summary>
		ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}
	}
}
