/*
 * Defines the protobuf-net message for one equipment entry. Numbered fields 1 to 19 are read and
 * written through property pairs over private backing fields. The four map fields are get-only
 * dictionaries that the constructor creates and deserialization fills in place. Fields with
 * unknown tags in incoming messages are held in the extension slot, so they are written back out
 * when the object is serialized again.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class EquipPB : IExtensible
	{
		/// <summary>
		/// Unknown fields are kept in the extension data.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			// The field is passed by ref so the library can create the extension store lazily,
			// only when createIfMissing is true, and keep it on this instance.
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		/// <summary>
		/// The number in ProtoMember is the wire tag, and changing it breaks compatibility with
		/// peers. Name only affects schema naming, so the C# property name can differ from it, as
		/// with field 17.
		/// </summary>
		[ProtoMember(1, Name = "id", IsRequired = false)]
		public long Id
		{
			get
			{
				return this._id;
			}
			set
			{
				this._id = value;
			}
		}

		[ProtoMember(2, IsRequired = false)]
		public long playerId
		{
			get
			{
				return this._playerId;
			}
			set
			{
				this._playerId = value;
			}
		}

		[ProtoMember(3, IsRequired = false)]
		public int infoId
		{
			get
			{
				return this._infoId;
			}
			set
			{
				this._infoId = value;
			}
		}

		[ProtoMember(4, Name = "type", IsRequired = false)]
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

		[ProtoMember(5, Name = "state", IsRequired = false)]
		public int State
		{
			get
			{
				return this._state;
			}
			set
			{
				this._state = value;
			}
		}

		[ProtoMember(6, Name = "level", IsRequired = false)]
		public int Level
		{
			get
			{
				return this._level;
			}
			set
			{
				this._level = value;
			}
		}

		[ProtoMember(7, Name = "star", IsRequired = false)]
		public int Star
		{
			get
			{
				return this._star;
			}
			set
			{
				this._star = value;
			}
		}

		[ProtoMember(8, Name = "quality", IsRequired = false)]
		public int Quality
		{
			get
			{
				return this._quality;
			}
			set
			{
				this._quality = value;
			}
		}

		[ProtoMember(9, IsRequired = false)]
		public long timeRemain
		{
			get
			{
				return this._timeRemain;
			}
			set
			{
				this._timeRemain = value;
			}
		}

		/// <summary>
		/// IsPacked writes the array as one length-delimited run of values instead of one tag per
		/// element. The backing array starts null and changes only by assignment or
		/// deserialization.
		/// </summary>
		[ProtoMember(10, Name = "listNgocKham", IsPacked = true, IsRequired = false)]
		public long[] listNgocKhams
		{
			get
			{
				return this._listNgocKhams;
			}
			set
			{
				this._listNgocKhams = value;
			}
		}

		/// <summary>
		/// There is no setter, so the serializer adds map entries into the dictionary built in the
		/// constructor, and that allocation must not be removed.
		/// </summary>
		[ProtoMember(11, Name = "propsMain")]
		public Dictionary<int, int> propsMains
		{
			get
			{
				return this._propsMain;
			}
		}

		[ProtoMember(12, Name = "propsSub")]
		public Dictionary<int, int> propsSubs
		{
			get
			{
				return this._propsSub;
			}
		}

		[ProtoMember(13, Name = "expired", IsRequired = false)]
		public bool Expired
		{
			get
			{
				return this._expired;
			}
			set
			{
				this._expired = value;
			}
		}

		[ProtoMember(14, IsRequired = false)]
		public bool canTrade
		{
			get
			{
				return this._canTrade;
			}
			set
			{
				this._canTrade = value;
			}
		}

		[ProtoMember(15, IsRequired = false)]
		public bool canGiaHan
		{
			get
			{
				return this._canGiaHan;
			}
			set
			{
				this._canGiaHan = value;
			}
		}

		[ProtoMember(16, IsRequired = false)]
		public long timeRemainNoCount
		{
			get
			{
				return this._timeRemainNoCount;
			}
			set
			{
				this._timeRemainNoCount = value;
			}
		}

		[ProtoMember(17, Name = "propsThanSyvaza")]
		public Dictionary<int, int> propsThanThanhs
		{
			get
			{
				return this._propsThanSyvaza;
			}
		}

		/// <summary>
		/// Values are nested PBIntInt messages, keyed by int like the other maps.
		/// </summary>
		[ProtoMember(18, Name = "propsThucTinh")]
		public Dictionary<int, PBIntInt> propsThucTinhs
		{
			get
			{
				return this._propsThucTinh;
			}
		}

		[ProtoMember(19, Name = "typeUse", IsRequired = false)]
		public int typeUse
		{
			get
			{
				return this._typeUse;
			}
			set
			{
				this._typeUse = value;
			}
		}

		/// <summary>
		/// Creates all four map dictionaries up front, so their getters never return null and
		/// deserialization has an instance to add to. Other fields keep their language defaults of
		/// zero, false or null.
		/// </summary>
		public EquipPB()
		{
			this._propsMain = new Dictionary<int, int>();
			this._propsSub = new Dictionary<int, int>();
			this._propsThanSyvaza = new Dictionary<int, int>();
			this._propsThucTinh = new Dictionary<int, PBIntInt>();
		}

		/// <summary>
		/// Holds fields with unknown tags and stays null until the library asks for it with
		/// createIfMissing set.
		/// </summary>
		private IExtension __pbn__extensionData;

		private long _id;

		private long _playerId;

		private int _infoId;

		private int _type;

		private int _state;

		private int _level;

		private int _star;

		private int _quality;

		private long _timeRemain;

		private long[] _listNgocKhams;

		private readonly Dictionary<int, int> _propsMain;

		private readonly Dictionary<int, int> _propsSub;

		private bool _expired;

		private bool _canTrade;

		private bool _canGiaHan;

		private long _timeRemainNoCount;

		private readonly Dictionary<int, int> _propsThanSyvaza;

		private readonly Dictionary<int, PBIntInt> _propsThucTinh;

		private int _typeUse;

		// Not carried by this version's messages: stays at its default.
		public List<EquipStatTextPB> MajorStats { get; set; } = new List<EquipStatTextPB>();
		// Not carried by this version's messages: stays at its default.
		public List<EquipStatTextPB> ExtraMajorStat { get; set; } = new List<EquipStatTextPB>();
		// Not carried by this version's messages: stays at its default.
		public List<EquipStatTextPB> MinorStats { get; set; } = new List<EquipStatTextPB>();
		// Not carried by this version's messages: stays at its default.
		public List<EquipStatTextPB> ExtraMinorStat { get; set; } = new List<EquipStatTextPB>();
	}

	// Not carried by this version's messages: stays at its default.
	public class EquipStatTextPB
	{
		public string Text { get; set; }
	}
}
