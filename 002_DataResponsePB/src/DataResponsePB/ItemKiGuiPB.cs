using System.ComponentModel;
using ProtoBuf;

namespace DataResponsePB
{
	/// <summary>
	/// One listing in a player shop; field numbers are the wire contract with the server, so
	/// renumbering breaks decoding of existing messages.
	/// </summary>
	[ProtoContract]
	public class ItemKiGuiPB : IExtensible
	{
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		[ProtoMember(1, Name = "id")]
		public long Id { get; set; }

		[ProtoMember(2, Name = "equip")]
		public EquipPB Equip { get; set; }

		[ProtoMember(3)]
		public int itemType { get; set; }

		[ProtoMember(4, Name = "number")]
		public int Number { get; set; }

		[ProtoMember(5, Name = "price")]
		public long Price { get; set; }

		[ProtoMember(6)]
		public int priceType { get; set; }

		[ProtoMember(7)]
		public long timeRemain { get; set; }

		/// <summary>
		/// Null default means an absent name stays null rather than becoming an empty string.
		/// </summary>
		[DefaultValue(null)]
		[ProtoMember(8, Name = "name")]
		public string Name { get; set; }

		public ItemKiGuiPB()
		{
		}

		private IExtension __pbn__extensionData;

		// Not carried by this version's messages: stays at its default.
		public OtherCharacterPB Buyer { get; set; } = new OtherCharacterPB();
		// Not carried by this version's messages: stays at its default.
		public bool isSell { get; set; }
		// Not carried by this version's messages: stays at its default.
		public int typeShop { get; set; }
		// Not carried by this version's messages: stays at its default.
		public OtherCharacterPB idSaler { get; set; } = new OtherCharacterPB();
		// Not carried by this version's messages: stays at its default.
		public OtherCharacterPB Saler { get; set; } = new OtherCharacterPB();
		// Not carried by this version's messages: stays at its default.
		public Status_Update StatusUpdate { get; set; }

		// Not carried by this version's messages: stays at its default.

		// Not carried by this version's messages: stays at its default.
		public int Statuss { get; set; }
	}
}
