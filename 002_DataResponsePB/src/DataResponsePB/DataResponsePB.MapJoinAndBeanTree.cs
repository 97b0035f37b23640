/*
 * Protobuf-net message contracts that carry what a client receives on joining a map: the map's
 * identity and state, enemy, player, NPC and drop lists, skill cooldowns, mana, VeTinh entries and
 * DauThan data, plus a separate id/value update message. Each class keeps unknown wire fields in a
 * private extension slot through IExtensible, so they survive a decode/re-encode round trip. Only
 * properties marked ProtoMember go on the wire. Collections are read-only fields created up front,
 * so decoding fills lists and a dictionary that already exist rather than assigning new ones.
 */
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace DataResponsePB
{
	/// <summary>
	/// One VeTinh entry as it appears in InfoMapToPlayerJoinPB.veTinhs (tag 14), with position,
	/// time and name carried under tags 1 to 6.
	/// </summary>
	[ProtoContract]
	public class VeTinhInfoPB : IExtensible
	{
		/// <summary>
		/// Holds unknown fields for this instance, filled lazily through
		/// Extensible.GetExtensionObject when createIfMissing is true.
		/// </summary>
		private IExtension __pbn__extensionData;
		private long _id;
		private int _infoId;
		private int _cx;
		private int _cy;
		private long _time;
		private string _name;

		/// <summary>
		/// Tag numbers, not the Name strings, define the wire format: renaming a property keeps
		/// compatibility, while renumbering a tag does not.
		/// </summary>
		[ProtoMember(1, Name = "id")]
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

		/// <summary>
		/// Has no Name, so the schema name falls back to the property name itself.
		/// </summary>
		[ProtoMember(2)]
		public int infoId
		{
			get
			{
				return _infoId;
			}
			set
			{
				_infoId = value;
			}
		}

		[ProtoMember(3, Name = "cx")]
		public int Cx
		{
			get
			{
				return _cx;
			}
			set
			{
				_cx = value;
			}
		}

		[ProtoMember(4, Name = "cy")]
		public int Cy
		{
			get
			{
				return _cy;
			}
			set
			{
				_cy = value;
			}
		}

		[ProtoMember(5, Name = "time")]
		public long Time
		{
			get
			{
				return _time;
			}
			set
			{
				_time = value;
			}
		}

		/// <summary>
		/// DefaultValue(null) marks null as this member's default, so a null name is left off the
		/// wire and reads back as null.
		/// </summary>
		[ProtoMember(6, Name = "name")]
		[DefaultValue(null)]
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}

		/// <summary>
		/// The deserializer builds instances through this parameterless constructor, so field
		/// initializers run before any tag is read.
		/// </summary>
		public VeTinhInfoPB()
		{
		}

		/// <summary>
		/// Unknown fields are kept in the extension data.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		// Not carried by this version's messages: stays at its default.
		public string valPercentStr { get; set; }
		// Not carried by this version's messages: stays at its default.
		public int reduceVal { get; set; }
		// Not carried by this version's messages: stays at its default.
		public int plusVal { get; set; }
		// Not carried by this version's messages: stays at its default.
		public long timeMinLeft { get; set; }
	}

	/// <summary>
	/// DauThan state under tags 1 to 3. Sent nested as InfoMapToPlayerJoinPB.dauThanData.
	/// </summary>
	[ProtoContract]
	public class DauThanPB : IExtensible
	{
		private IExtension __pbn__extensionData;
		private int _lv;
		private int _number;
		private long _time;

		[ProtoMember(1, Name = "lv")]
		public int Lv
		{
			get
			{
				return _lv;
			}
			set
			{
				_lv = value;
			}
		}

		[ProtoMember(2, Name = "number")]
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

		[ProtoMember(3, Name = "time")]
		public long Time
		{
			get
			{
				return _time;
			}
			set
			{
				_time = value;
			}
		}

		public DauThanPB()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		// Not carried by this version's messages: stays at its default.
		public long id { get; set; }
		// Not carried by this version's messages: stays at its default.
		public DauThanUsingData usingData { get; set; } = new DauThanUsingData();

		// Not carried by this version's messages: stays at its default.
		public bool IsTranformSkin { get; set; }
		// Not carried by this version's messages: stays at its default.
		public bool IncreaseOverTime { get; set; }
		// Not carried by this version's messages: stays at its default.
		public int IconCollectionItem { get; set; }
		// Not carried by this version's messages: stays at its default.
		public long LastTimeRetrieveHat { get; set; }
	}

	/// <summary>
	/// The join-map payload. Scalar tags 1 to 6, 13, 15 and 17 are plain values, tags 7 and 16 are
	/// nested messages, and tags 8 to 12 and 14 are collections.
	/// </summary>
	[ProtoContract]
	public class InfoMapToPlayerJoinPB : IExtensible
	{
		private IExtension __pbn__extensionData;
		private long _id;
		private int _mapId;
		private int _idArea;
		private int _typeMap;
		private int _state;
		private long _timeRemain;
		/// <summary>
		/// Stays null unless the message contains tag 7, so readers must check for null before use.
		/// </summary>
		private ListEnemyPB _infoEnemys;
		/// <summary>
		/// Readonly and created here, so the collections are never null, even when the message has
		/// no entries for them.
		/// </summary>
		private readonly List<EnemyDataPB> _enemyDatas = new List<EnemyDataPB>();
		private readonly List<OtherCharacterPB> _otherPlayers = new List<OtherCharacterPB>();
		private readonly List<NPCInfoPB> _npcInfoes = new List<NPCInfoPB>();
		private readonly List<BattleDropItemPB> _listDrops = new List<BattleDropItemPB>();
		/// <summary>
		/// Encoded as a protobuf map under tag 12, keyed and valued by int.
		/// </summary>
		private readonly Dictionary<int, int> _mapSkillCooldowns = new Dictionary<int, int>();
		private long _currentMana;
		private readonly List<VeTinhInfoPB> _veTinhs = new List<VeTinhInfoPB>();
		private long _mainIdGoiRong;
		/// <summary>
		/// Null unless tag 16 is present in the message.
		/// </summary>
		private DauThanPB _dauThanData;
		private long _mainIdGoiRongNamek;

		[ProtoMember(1, Name = "id")]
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

		[ProtoMember(2)]
		public int mapId
		{
			get
			{
				return _mapId;
			}
			set
			{
				_mapId = value;
			}
		}

		[ProtoMember(3)]
		public int idArea
		{
			get
			{
				return _idArea;
			}
			set
			{
				_idArea = value;
			}
		}

		[ProtoMember(4)]
		public int typeMap
		{
			get
			{
				return _typeMap;
			}
			set
			{
				_typeMap = value;
			}
		}

		[ProtoMember(5, Name = "state")]
		public int State
		{
			get
			{
				return _state;
			}
			set
			{
				_state = value;
			}
		}

		[ProtoMember(6)]
		public long timeRemain
		{
			get
			{
				return _timeRemain;
			}
			set
			{
				_timeRemain = value;
			}
		}

		[ProtoMember(7)]
		public ListEnemyPB infoEnemys
		{
			get
			{
				return _infoEnemys;
			}
			set
			{
				_infoEnemys = value;
			}
		}

		/// <summary>
		/// Has no setter: decoding adds each repeated tag-8 element to the existing list. An
		/// instance that is reused keeps its earlier entries and gets the new ones appended.
		/// </summary>
		[ProtoMember(8, Name = "enemyData")]
		public List<EnemyDataPB> enemyDatas
		{
			get
			{
				return _enemyDatas;
			}
		}

		[ProtoMember(9)]
		public List<OtherCharacterPB> otherPlayers
		{
			get
			{
				return _otherPlayers;
			}
		}

		[ProtoMember(10, Name = "npcInfo")]
		public List<NPCInfoPB> npcInfoes
		{
			get
			{
				return _npcInfoes;
			}
		}

		[ProtoMember(11, Name = "listDrop")]
		public List<BattleDropItemPB> listDrops
		{
			get
			{
				return _listDrops;
			}
		}

		[ProtoMember(12, Name = "mapSkillCooldown")]
		public Dictionary<int, int> mapSkillCooldowns
		{
			get
			{
				return _mapSkillCooldowns;
			}
		}

		[ProtoMember(13)]
		public long currentMana
		{
			get
			{
				return _currentMana;
			}
			set
			{
				_currentMana = value;
			}
		}

		[ProtoMember(14)]
		public List<VeTinhInfoPB> veTinhs
		{
			get
			{
				return _veTinhs;
			}
		}

		[ProtoMember(15)]
		public long mainIdGoiRong
		{
			get
			{
				return _mainIdGoiRong;
			}
			set
			{
				_mainIdGoiRong = value;
			}
		}

		[ProtoMember(16)]
		public DauThanPB dauThanData
		{
			get
			{
				return _dauThanData;
			}
			set
			{
				_dauThanData = value;
			}
		}

		[ProtoMember(17)]
		public long mainIdGoiRongNamek
		{
			get
			{
				return _mainIdGoiRongNamek;
			}
			set
			{
				_mainIdGoiRongNamek = value;
			}
		}

		/// <summary>
		/// Runs the field initializers, so all six collections exist before the deserializer
		/// appends to them.
		/// </summary>
		public InfoMapToPlayerJoinPB()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}
	}

	/// <summary>
	/// A three-field id/value message. Nothing here ties addValue to currentValue: any link between
	/// them is up to whoever reads it.
	/// </summary>
	[ProtoContract]
	public class UpdateValuePB : IExtensible
	{
		private IExtension __pbn__extensionData;
		private long _id;
		private long _currentValue;
		private long _addValue;

		[ProtoMember(1, Name = "id")]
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

		[ProtoMember(2)]
		public long currentValue
		{
			get
			{
				return _currentValue;
			}
			set
			{
				_currentValue = value;
			}
		}

		[ProtoMember(3)]
		public long addValue
		{
			get
			{
				return _addValue;
			}
			set
			{
				_addValue = value;
			}
		}

		public UpdateValuePB()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}
	}
}

namespace DataResponsePB
{
	/// <summary>
	/// The harvest values of the tree's current level (normal and quick harvest), as PopupDauThan
	/// shows them. Not carried by this version's messages: stays at its default.
	/// </summary>
	public class DauThanUsingData
	{
		/// <summary>
		/// A plain public field with no ProtoMember, so it holds 0 unless code outside
		/// serialization sets it.
		/// </summary>
		public int HOAT_DONG_THUONG;

		public int HOAT_DONG_NHANH;
	}
}
