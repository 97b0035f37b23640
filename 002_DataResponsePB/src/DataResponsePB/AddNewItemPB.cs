/*
 * Defines a protobuf-net message for newly granted items: a list of EquipPB, two int-to-long maps,
 * an integer type and a list of DeTuPB. The collections are created once in the constructor and
 * exposed through getter-only properties. Deserialization therefore fills the existing instances
 * rather than replacing them, and callers read or add entries in place.
 */
namespace DataResponsePB
{
	[global::ProtoBuf.ProtoContract]
	public class AddNewItemPB : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Holds wire fields that match no ProtoMember tag, so they survive a re-serialize;
		/// GetExtensionObject creates it lazily only when createIfMissing is true.
		/// </summary>
		private global::ProtoBuf.IExtension __pbn__extensionData;

		private readonly global::System.Collections.Generic.List<EquipPB> _listEquip;

		private readonly global::System.Collections.Generic.Dictionary<int, long> _mapResource;

		private readonly global::System.Collections.Generic.Dictionary<int, long> _resourceGift;

		private int _type;

		private readonly global::System.Collections.Generic.List<DeTuPB> _listDetu;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		[global::ProtoBuf.ProtoMember(1)]
		public global::System.Collections.Generic.List<EquipPB> listEquips
		{
			get
			{
				return this._listEquip;
			}
		}

		[global::ProtoBuf.ProtoMember(2, Name = "mapResource")]
		public global::System.Collections.Generic.Dictionary<int, long> mapResources
		{
			get
			{
				return this._mapResource;
			}
		}

		[global::ProtoBuf.ProtoMember(3, Name = "resourceGift")]
		public global::System.Collections.Generic.Dictionary<int, long> resourceGifts
		{
			get
			{
				return this._resourceGift;
			}
		}

		[global::ProtoBuf.ProtoMember(4, Name = "type")]
		public int Type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}

		[global::ProtoBuf.ProtoMember(5)]
		public global::System.Collections.Generic.List<DeTuPB> listDetus
		{
			get
			{
				return this._listDetu;
			}
		}

		/// <summary>
		/// All four collections must exist before deserialization, because their properties have no
		/// setter the serializer could use to supply new ones.
		/// </summary>
		public AddNewItemPB()
		{
			this._listEquip = new global::System.Collections.Generic.List<EquipPB>();
			this._mapResource = new global::System.Collections.Generic.Dictionary<int, long>();
			this._resourceGift = new global::System.Collections.Generic.Dictionary<int, long>();
			this._listDetu = new global::System.Collections.Generic.List<DeTuPB>();
		}
	}
}
