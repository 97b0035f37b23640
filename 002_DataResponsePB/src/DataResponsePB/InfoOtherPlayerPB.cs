/*
 * Defines a protobuf-net message describing another player: a MainCharacterPB, an int-to-long map,
 * lists of EquipPB, PBIntIntLong and ChiSoNgocPB, a packed int array and two scalars. The map and
 * the three lists are created in the constructor and filled in place by the serializer. Character
 * and the array have setters instead and stay null until assigned or read from the wire.
 */
namespace DataResponsePB
{
	[global::ProtoBuf.ProtoContract]
	public class InfoOtherPlayerPB : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Keeps fields whose tags this class does not declare, created lazily through
		/// GetExtensionObject, so they are written back on re-serialize.
		/// </summary>
		private global::ProtoBuf.IExtension __pbn__extensionData;

		/// <summary>
		/// Null until Character is assigned or tag 1 arrives, so readers must check before
		/// dereferencing it.
		/// </summary>
		private MainCharacterPB _character;

		private readonly global::System.Collections.Generic.Dictionary<int, long> _mapChiSo;

		private readonly global::System.Collections.Generic.List<EquipPB> _listEquip;

		/// <summary>
		/// Unlike the other collections this is not pre-allocated and remains null when nothing
		/// sets it. IsPacked on tag 4 sends the ints as one length-delimited block instead of one
		/// field per element.
		/// </summary>
		private int[] _listBiThuatActive;

		private readonly global::System.Collections.Generic.List<global::DataResponsePB.PBIntIntLong> _listDeTu;

		private readonly global::System.Collections.Generic.List<global::DataResponsePB.ChiSoNgocPB> _listChiSoNgoc;

		private long _idClient;

		private int _diemNangDong;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		[global::ProtoBuf.ProtoMember(1, Name = "character")]
		public MainCharacterPB Character
		{
			get
			{
				return this._character;
			}
			set
			{
				this._character = value;
			}
		}

		[global::ProtoBuf.ProtoMember(2, Name = "mapChiSo")]
		public global::System.Collections.Generic.Dictionary<int, long> mapChiSoes
		{
			get
			{
				return this._mapChiSo;
			}
		}

		[global::ProtoBuf.ProtoMember(3, Name = "listEquip")]
		public global::System.Collections.Generic.List<EquipPB> listEquips
		{
			get
			{
				return this._listEquip;
			}
		}

		[global::ProtoBuf.ProtoMember(4, Name = "listBiThuatActive", IsPacked = true)]
		public int[] listBiThuatActives
		{
			get
			{
				return this._listBiThuatActive;
			}
			set
			{
				this._listBiThuatActive = value;
			}
		}

		[global::ProtoBuf.ProtoMember(5, Name = "listDeTu")]
		public global::System.Collections.Generic.List<global::DataResponsePB.PBIntIntLong> listDeTus
		{
			get
			{
				return this._listDeTu;
			}
		}

		[global::ProtoBuf.ProtoMember(6, Name = "listChiSoNgoc")]
		public global::System.Collections.Generic.List<global::DataResponsePB.ChiSoNgocPB> listChiSoNgocs
		{
			get
			{
				return this._listChiSoNgoc;
			}
		}

		[global::ProtoBuf.ProtoMember(7)]
		public long idClient
		{
			get
			{
				return this._idClient;
			}
			set
			{
				this._idClient = value;
			}
		}

		[global::ProtoBuf.ProtoMember(8)]
		public int diemNangDong
		{
			get
			{
				return this._diemNangDong;
			}
			set
			{
				this._diemNangDong = value;
			}
		}

		/// <summary>
		/// Allocates only the four get-only collections; the array and Character are left null.
		/// </summary>
		public InfoOtherPlayerPB()
		{
			this._mapChiSo = new global::System.Collections.Generic.Dictionary<int, long>();
			this._listEquip = new global::System.Collections.Generic.List<EquipPB>();
			this._listDeTu = new global::System.Collections.Generic.List<global::DataResponsePB.PBIntIntLong>();
			this._listChiSoNgoc = new global::System.Collections.Generic.List<global::DataResponsePB.ChiSoNgocPB>();
		}

		/// <summary>
		/// In a request: the player whose details are asked for, and whether the arena copy is wanted.
		/// </summary>
		public long id { get; set; } // Not carried by this version's messages: stays at its default.
		public bool arena { get; set; } // Not carried by this version's messages: stays at its default.

		/// <summary>
		/// The player's title (Enum_DanhHieu value).
		/// </summary>
		public int DanhHieu { get; set; } // Not carried by this version's messages: stays at its default.
	}
}
