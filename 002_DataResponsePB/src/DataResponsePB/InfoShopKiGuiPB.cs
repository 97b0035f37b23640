/*
 * Holds one page of consignment-shop listings for protobuf-net: the listed items, the page number
 * and the shop type.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class InfoShopKiGuiPB : IExtensible
	{
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		/// <summary>
		/// The list is get-only and created with the object, and reading a message fills this same
		/// list, so it is never null and starts empty.
		/// </summary>
		[ProtoMember(1, Name = "itemKiGuis")]
		public List<ItemKiGuiPB> itemKiGues
		{
			get { return _itemKiGues; }
		}

		[ProtoMember(2)]
		public int pageNumber { get; set; }

		[ProtoMember(3)]
		public int typeShop { get; set; }

		public InfoShopKiGuiPB()
		{
		}

		private IExtension __pbn__extensionData;

		private readonly List<ItemKiGuiPB> _itemKiGues = new List<ItemKiGuiPB>();

		public int TotalPage { get; set; } // Not carried by this version's messages: stays at its default.
	}
}
