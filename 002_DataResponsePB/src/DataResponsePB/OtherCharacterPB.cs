/*
 * Holds one character's data as a protobuf-net message: thirty numbered members that are read from
 * and written to the protobuf wire format. Each public property reads and writes its own private
 * backing field, except the dictionary, which has only a getter. A caller fills the properties
 * before serializing, or reads them after protobuf-net has populated a new instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class OtherCharacterPB : IExtensible
	{
		/// <summary>
		/// Returns null for every request, even when createIfMissing is true, so no extension
		/// object is ever handed back for fields outside the numbered members.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return default;
		}
		
		/// <summary>
		/// The numbers in the ProtoMember attributes are the wire tags, and the Name values are not
		/// written to the wire, so changing or reusing a number breaks exchange with peers that use
		/// the current numbering.
		/// </summary>
		[ProtoMember(1, Name = "id")]
		public long Id { get { return _id; } set { _id = value; } }
		
		/// <summary>
		/// DefaultValue(null) makes a null Name the default value, so protobuf-net does not write
		/// it, and a message without tag 2 leaves Name null.
		/// </summary>
		[ProtoMember(2, Name = "name")]
		[DefaultValue(null)]
		public string Name { get { return _name; } set { _name = value; } }
		
		[ProtoMember(3, Name = "type")]
		public int Type { get { return _type; } set { _type = value; } }
		
		[ProtoMember(4)]
		public int idSkin { get { return _idSkin; } set { _idSkin = value; } }
		
		[ProtoMember(5, Name = "level")]
		public int Level { get { return _level; } set { _level = value; } }
		
		[ProtoMember(6, Name = "cx")]
		public int Cx { get { return _cx; } set { _cx = value; } }
		
		[ProtoMember(7, Name = "cy")]
		public int Cy { get { return _cy; } set { _cy = value; } }
		
		[ProtoMember(8, Name = "state")]
		public int State { get { return _state; } set { _state = value; } }
		
		/// <summary>
		/// This member and maxHp are 64-bit, unlike most of the other numeric members, which are
		/// int.
		/// </summary>
		[ProtoMember(9)]
		public long currentHp { get { return _currentHp; } set { _currentHp = value; } }
		
		[ProtoMember(10)]
		public long maxHp { get { return _maxHp; } set { _maxHp = value; } }
		
		/// <summary>
		/// Has no setter, so protobuf-net adds the key/value pairs read for tag 11 into the
		/// dictionary created by the field initializer rather than replacing it.
		/// </summary>
		[ProtoMember(11, Name = "listHieuUng")]
		public Dictionary<int, int> listHieuUngs { get { return _listHieuUngs; } }
		
		[ProtoMember(12)]
		public int currentDanhHieuId { get { return _currentDanhHieuId; } set { _currentDanhHieuId = value; } }
		
		[ProtoMember(13)]
		public int flagId { get { return _flagId; } set { _flagId = value; } }
		
		[ProtoMember(14)]
		public int timeCooldownDanhThuong { get { return _timeCooldownDanhThuong; } set { _timeCooldownDanhThuong = value; } }
		
		[ProtoMember(15)]
		[DefaultValue(null)]
		public string guildName { get { return _guildName; } set { _guildName = value; } }
		
		[ProtoMember(16)]
		public bool onActiveAuto { get { return _onActiveAuto; } set { _onActiveAuto = value; } }
		
		[ProtoMember(17)]
		public int petId { get { return _petId; } set { _petId = value; } }
		
		[ProtoMember(18)]
		public int currentSpeed { get { return _currentSpeed; } set { _currentSpeed = value; } }
		
		[ProtoMember(19)]
		public int thamBayId { get { return _thamBayId; } set { _thamBayId = value; } }
		
		[ProtoMember(20)]
		public int guildFlagId { get { return _guildFlagId; } set { _guildFlagId = value; } }
		
		/// <summary>
		/// Nested message under tag 21; it stays null unless it is set or tag 21 is present in the
		/// input.
		/// </summary>
		[ProtoMember(21)]
		public DeTuDataSpawnPB deTuActive { get { return _deTuActive; } set { _deTuActive = value; } }
		
		[ProtoMember(22)]
		public int hopTheType { get { return _hopTheType; } set { _hopTheType = value; } }
		
		[ProtoMember(23)]
		public int nroDen { get { return _nroDen; } set { _nroDen = value; } }
		
		[ProtoMember(24)]
		public int idRong { get { return _idRong; } set { _idRong = value; } }
		
		[ProtoMember(25)]
		public int idHaoQuang { get { return _idHaoQuang; } set { _idHaoQuang = value; } }
		
		[ProtoMember(26)]
		public int idBangTen { get { return _idBangTen; } set { _idBangTen = value; } }
		
		[ProtoMember(27)]
		public int idKiem { get { return _idKiem; } set { _idKiem = value; } }
		
		[ProtoMember(28)]
		public int idAo { get { return _idAo; } set { _idAo = value; } }
		
		[ProtoMember(29)]
		public int heType { get { return _heType; } set { _heType = value; } }
		
		[ProtoMember(30)]
		public int idCaiTrang { get { return _idCaiTrang; } set { _idCaiTrang = value; } }
		
		/// <summary>
		/// protobuf-net can create instances through this parameterless constructor during
		/// deserialization.
		/// </summary>
		public OtherCharacterPB()
		{
		}

		private IExtension __pbn__extensionData;

		private long _id;

		private string _name;

		private int _type;

		private int _idSkin;

		private int _level;

		private int _cx;

		private int _cy;

		private int _state;

		private long _currentHp;

		private long _maxHp;

		/// <summary>
		/// Being readonly and initialized here, the dictionary is never null, and an empty one is
		/// what a new instance starts with.
		/// </summary>
		private readonly Dictionary<int, int> _listHieuUngs = new Dictionary<int, int>();

		private int _currentDanhHieuId;

		private int _flagId;

		private int _timeCooldownDanhThuong;

		private string _guildName;

		private bool _onActiveAuto;

		private int _petId;

		private int _currentSpeed;

		private int _thamBayId;

		private int _guildFlagId;

		private DeTuDataSpawnPB _deTuActive;

		private int _hopTheType;

		private int _nroDen;

		private int _idRong;

		private int _idHaoQuang;

		private int _idBangTen;

		private int _idKiem;

		private int _idAo;

		private int _heType;

		private int _idCaiTrang;
	}
}
