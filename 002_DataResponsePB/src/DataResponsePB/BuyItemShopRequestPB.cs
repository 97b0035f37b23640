/*
 * Protobuf-net message for a shop purchase request, carrying three int fields (shop type, item id
 * and count) numbered 1 to 3.
 */
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class BuyItemShopRequestPB : ProtoBuf.IExtensible
	{
		private int _shopType;

		private int _id;

		private int _number;

		private ProtoBuf.IExtension __pbn__extensionData;

		[ProtoMember(1)]
		public int shopType
		{
			get
			{
				return _shopType;
			}
			set
			{
				_shopType = value;
			}
		}

		/// <summary>
		/// Name only sets the lower-case schema name; peers match on field number 2, so renumbering
		/// breaks compatibility while renaming the C# property does not.
		/// </summary>
		[ProtoMember(2, Name = "id")]
		public int Id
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

		[ProtoMember(3, Name = "number")]
		public int Number
		{
			get
			{
				return _number;
			}
			set
			{
				_number = value;
			}
		}

		public BuyItemShopRequestPB()
		{
		}

		/// <summary>
		/// Same unknown-field passthrough as the other messages in this namespace.
		/// </summary>
		ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}
	}
}
