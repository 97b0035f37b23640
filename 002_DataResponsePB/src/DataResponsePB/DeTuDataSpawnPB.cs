/*
 * Carries one record as a protobuf-net message with twenty-one numbered members: int64 ids and
 * counters, int32 ids and values, one string and one int-to-int map. Every property is a plain
 * pass-through with no checks, so callers see exactly what was decoded from the wire. Field
 * numbers the class does not declare are kept in the extension slot and written back out, so a
 * message passed through unchanged keeps fields this code does not know. The map is get-only and
 * created with the object, so decoding fills it in place and it is never null.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using Cpp2ILInjected;

namespace DataResponsePB
{
	/// <summary>
	/// Only members with ProtoMember are serialized, and the number in each is the wire tag.
	/// Renumbering or reusing a tag breaks messages exchanged with existing peers, while renaming a
	/// property leaves the binary form unchanged.
	/// </summary>
	[ProtoContract]
	[Token(Token = "0x20005C3")]
	public class DeTuDataSpawnPB : IExtensible
	{
		/// <summary>
		/// Holds fields whose tags this class does not declare; protobuf-net creates it through
		/// GetExtensionObject when needed and writes its contents back out when serializing.
		/// </summary>
		private IExtension __pbn__extensionData;

		private long _id;

		private long _playerId;

		private int _infoId;

		private int _quality;

		private int _star;

		private int _classId;

		private int _level;

		private long _maxHp;

		private long _currentHp;

		private int _thamBayId;

		private int _timeCooldownDanhThuong;

		/// <summary>
		/// Backs tag 12. It is readonly and created here, so the property needs no setter:
		/// protobuf-net adds the decoded key/value entries into this same instance.
		/// </summary>
		private readonly Dictionary<int, int> _listHieuUngs = new Dictionary<int, int>();

		private int _cx;

		private int _cy;

		private int _state;

		private string _nameDeTu;

		private int _characterId;

		private int _skinId;

		private int _flagId;

		private long _currentMp;

		private long _maxMp;

		[Token(Token = "0x6002C78")]
		[Address(RVA = "0x5692E0", Offset = "0x5686E0", Length = "0xC")]
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			// Passing the field by ref lets the helper create and store the extension object the
			// first time createIfMissing is true; with false and nothing stored yet, the result is
			// null.
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		/// <summary>
		/// Name only sets the schema name, "id" rather than "Id"; the binary encoding identifies
		/// the member by tag 1 alone.
		/// </summary>
		[ProtoMember(1, Name = "id")]
		[Token(Token = "0x1700037F")]
		public long Id
		{
			[Token(Token = "0x6002C79")]
			[Address(RVA = "0x37CED0", Offset = "0x37C2D0", Length = "0x5")]
			get
			{
				return _id;
			}
			[Token(Token = "0x6002C7A")]
			[Address(RVA = "0x3893E0", Offset = "0x3887E0", Length = "0x5")]
			set
			{
				_id = value;
			}
		}

		/// <summary>
		/// With no Name, the schema uses the property name as written. As an int64 it is
		/// varint-encoded, so an id such as 300 takes two bytes, while any negative value takes
		/// ten.
		/// </summary>
		[ProtoMember(2)]
		[Token(Token = "0x17000380")]
		public long playerId
		{
			[Token(Token = "0x6002C7B")]
			[Address(RVA = "0x38F090", Offset = "0x38E490", Length = "0x5")]
			get
			{
				return _playerId;
			}
			[Token(Token = "0x6002C7C")]
			[Address(RVA = "0x569A90", Offset = "0x568E90", Length = "0x5")]
			set
			{
				_playerId = value;
			}
		}

		[ProtoMember(3)]
		[Token(Token = "0x17000381")]
		public int infoId
		{
			[Token(Token = "0x6002C7D")]
			[Address(RVA = "0x4AB910", Offset = "0x4AAD10", Length = "0x4")]
			get
			{
				return _infoId;
			}
			[Token(Token = "0x6002C7E")]
			[Address(RVA = "0x5692F0", Offset = "0x5686F0", Length = "0x4")]
			set
			{
				_infoId = value;
			}
		}

		[ProtoMember(4, Name = "quality")]
		[Token(Token = "0x17000382")]
		public int Quality
		{
			[Token(Token = "0x6002C7F")]
			[Address(RVA = "0x569780", Offset = "0x568B80", Length = "0x4")]
			get
			{
				return _quality;
			}
			[Token(Token = "0x6002C80")]
			[Address(RVA = "0x569790", Offset = "0x568B90", Length = "0x4")]
			set
			{
				_quality = value;
			}
		}

		[ProtoMember(5, Name = "star")]
		[Token(Token = "0x17000383")]
		public int Star
		{
			[Token(Token = "0x6002C81")]
			[Address(RVA = "0x399210", Offset = "0x398610", Length = "0x4")]
			get
			{
				return _star;
			}
			[Token(Token = "0x6002C82")]
			[Address(RVA = "0x4AFA30", Offset = "0x4AEE30", Length = "0x4")]
			set
			{
				_star = value;
			}
		}

		[ProtoMember(6)]
		[Token(Token = "0x17000384")]
		public int classId
		{
			[Token(Token = "0x6002C83")]
			[Address(RVA = "0x5698E0", Offset = "0x568CE0", Length = "0x4")]
			get
			{
				return _classId;
			}
			[Token(Token = "0x6002C84")]
			[Address(RVA = "0x5698F0", Offset = "0x568CF0", Length = "0x4")]
			set
			{
				_classId = value;
			}
		}

		[ProtoMember(7, Name = "level")]
		[Token(Token = "0x17000385")]
		public int Level
		{
			[Token(Token = "0x6002C85")]
			[Address(RVA = "0x569750", Offset = "0x568B50", Length = "0x4")]
			get
			{
				return _level;
			}
			[Token(Token = "0x6002C86")]
			[Address(RVA = "0x569770", Offset = "0x568B70", Length = "0x4")]
			set
			{
				_level = value;
			}
		}

		/// <summary>
		/// Nothing here ties currentHp to maxHp, and the same holds for the Mp pair. Each setter
		/// stores its value as given, so any relation between the two comes only from the sender.
		/// </summary>
		[ProtoMember(8)]
		[Token(Token = "0x17000386")]
		public long maxHp
		{
			[Token(Token = "0x6002C87")]
			[Address(RVA = "0x4687D0", Offset = "0x467BD0", Length = "0x5")]
			get
			{
				return _maxHp;
			}
			[Token(Token = "0x6002C88")]
			[Address(RVA = "0x3B19C0", Offset = "0x3B0DC0", Length = "0x5")]
			set
			{
				_maxHp = value;
			}
		}

		[ProtoMember(9)]
		[Token(Token = "0x17000387")]
		public long currentHp
		{
			[Token(Token = "0x6002C89")]
			[Address(RVA = "0x3F8ED0", Offset = "0x3F82D0", Length = "0x5")]
			get
			{
				return _currentHp;
			}
			[Token(Token = "0x6002C8A")]
			[Address(RVA = "0x4B17F0", Offset = "0x4B0BF0", Length = "0x5")]
			set
			{
				_currentHp = value;
			}
		}

		[ProtoMember(10)]
		[Token(Token = "0x17000388")]
		public int thamBayId
		{
			[Token(Token = "0x6002C8B")]
			[Address(RVA = "0x4F77E0", Offset = "0x4F6BE0", Length = "0x4")]
			get
			{
				return _thamBayId;
			}
			[Token(Token = "0x6002C8C")]
			[Address(RVA = "0x4F7800", Offset = "0x4F6C00", Length = "0x4")]
			set
			{
				_thamBayId = value;
			}
		}

		[ProtoMember(11)]
		[Token(Token = "0x17000389")]
		public int timeCooldownDanhThuong
		{
			[Token(Token = "0x6002C8D")]
			[Address(RVA = "0x569F40", Offset = "0x569340", Length = "0x4")]
			get
			{
				return _timeCooldownDanhThuong;
			}
			[Token(Token = "0x6002C8E")]
			[Address(RVA = "0x569FB0", Offset = "0x5693B0", Length = "0x4")]
			set
			{
				_timeCooldownDanhThuong = value;
			}
		}

		/// <summary>
		/// Encoded as a protobuf map of int32 to int32 under tag 12. For example, a dictionary
		/// holding {3: 10, 7: 2} is written as two key/value entries. There is no setter, so
		/// callers clear or add to the existing instance rather than replace it.
		/// </summary>
		[ProtoMember(12, Name = "listHieuUng")]
		[Token(Token = "0x1700038A")]
		public Dictionary<int, int> listHieuUngs
		{
			[Token(Token = "0x6002C8F")]
			[Address(RVA = "0x4B17B0", Offset = "0x4B0BB0", Length = "0x5")]
			get
			{
				return _listHieuUngs;
			}
		}

		/// <summary>
		/// Cx and Cy are plain int32 fields, so a negative value costs ten bytes on the wire, like
		/// any negative int32 in protobuf.
		/// </summary>
		[ProtoMember(13, Name = "cx")]
		[Token(Token = "0x1700038B")]
		public int Cx
		{
			[Token(Token = "0x6002C90")]
			[Address(RVA = "0x3EA490", Offset = "0x3E9890", Length = "0x4")]
			get
			{
				return _cx;
			}
			[Token(Token = "0x6002C91")]
			[Address(RVA = "0x3EBAF0", Offset = "0x3EAEF0", Length = "0x4")]
			set
			{
				_cx = value;
			}
		}

		[ProtoMember(14, Name = "cy")]
		[Token(Token = "0x1700038C")]
		public int Cy
		{
			[Token(Token = "0x6002C92")]
			[Address(RVA = "0x4B17A0", Offset = "0x4B0BA0", Length = "0x4")]
			get
			{
				return _cy;
			}
			[Token(Token = "0x6002C93")]
			[Address(RVA = "0x4B17D0", Offset = "0x4B0BD0", Length = "0x4")]
			set
			{
				_cy = value;
			}
		}

		[ProtoMember(15, Name = "state")]
		[Token(Token = "0x1700038D")]
		public int State
		{
			[Token(Token = "0x6002C94")]
			[Address(RVA = "0x569F10", Offset = "0x569310", Length = "0x4")]
			get
			{
				return _state;
			}
			[Token(Token = "0x6002C95")]
			[Address(RVA = "0x569F50", Offset = "0x569350", Length = "0x4")]
			set
			{
				_state = value;
			}
		}

		/// <summary>
		/// DefaultValue(null) marks null as this member's default, so a null name is left off the
		/// wire, and a message without tag 16 decodes with the name still null.
		/// </summary>
		[ProtoMember(16)]
		[DefaultValue((string)null)]
		[Token(Token = "0x1700038E")]
		public string nameDeTu
		{
			[Token(Token = "0x6002C96")]
			[Address(RVA = "0x4BFB20", Offset = "0x4BEF20", Length = "0x5")]
			get
			{
				return _nameDeTu;
			}
			[Token(Token = "0x6002C97")]
			[Address(RVA = "0x4BFB30", Offset = "0x4BEF30", Length = "0xD")]
			set
			{
				_nameDeTu = value;
			}
		}

		[ProtoMember(17)]
		[Token(Token = "0x1700038F")]
		public int characterId
		{
			[Token(Token = "0x6002C98")]
			[Address(RVA = "0x569F20", Offset = "0x569320", Length = "0x4")]
			get
			{
				return _characterId;
			}
			[Token(Token = "0x6002C99")]
			[Address(RVA = "0x569F60", Offset = "0x569360", Length = "0x4")]
			set
			{
				_characterId = value;
			}
		}

		[ProtoMember(18)]
		[Token(Token = "0x17000390")]
		public int skinId
		{
			[Token(Token = "0x6002C9A")]
			[Address(RVA = "0x569F30", Offset = "0x569330", Length = "0x4")]
			get
			{
				return _skinId;
			}
			[Token(Token = "0x6002C9B")]
			[Address(RVA = "0x569FA0", Offset = "0x5693A0", Length = "0x4")]
			set
			{
				_skinId = value;
			}
		}

		[ProtoMember(19)]
		[Token(Token = "0x17000391")]
		public int flagId
		{
			[Token(Token = "0x6002C9C")]
			[Address(RVA = "0x4A80A0", Offset = "0x4A74A0", Length = "0x7")]
			get
			{
				return _flagId;
			}
			[Token(Token = "0x6002C9D")]
			[Address(RVA = "0x569F80", Offset = "0x569380", Length = "0x7")]
			set
			{
				_flagId = value;
			}
		}

		/// <summary>
		/// Tags 20 and 21 follow the int32 members. Only the tag numbers matter to the encoding,
		/// not the order of declaration in the class.
		/// </summary>
		[ProtoMember(20)]
		[Token(Token = "0x17000392")]
		public long currentMp
		{
			[Token(Token = "0x6002C9E")]
			[Address(RVA = "0x4F15D0", Offset = "0x4F09D0", Length = "0x8")]
			get
			{
				return _currentMp;
			}
			[Token(Token = "0x6002C9F")]
			[Address(RVA = "0x569F70", Offset = "0x569370", Length = "0x8")]
			set
			{
				_currentMp = value;
			}
		}

		[ProtoMember(21)]
		[Token(Token = "0x17000393")]
		public long maxMp
		{
			[Token(Token = "0x6002CA0")]
			[Address(RVA = "0x390E10", Offset = "0x390210", Length = "0x8")]
			get
			{
				return _maxMp;
			}
			[Token(Token = "0x6002CA1")]
			[Address(RVA = "0x569F90", Offset = "0x569390", Length = "0x8")]
			set
			{
				_maxMp = value;
			}
		}

		/// <summary>
		/// The body is empty, and the dictionary's field initializer runs before it. protobuf-net
		/// calls this parameterless constructor to create each instance it decodes.
		/// </summary>
		[Token(Token = "0x6002CA2")]
		[Address(RVA = "0x569E70", Offset = "0x569270", Length = "0x9E")]
		public DeTuDataSpawnPB()
		{
		}
	}
}
