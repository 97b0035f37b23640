/*
 * Holds one record's data as a protobuf-net contract. Each public property exposes a private
 * backing field under a fixed wire tag. Scalars use plain get/set pairs, while maps and the string
 * list use getter-only views of readonly collections. Integer lists are stored as packed arrays.
 * Fields read from the wire that match no tag are kept in the extension object, so they survive a
 * decode and re-encode.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace DataResponsePB
{
	/// <summary>
	/// ProtoContract marks the class for protobuf-net, and only members carrying ProtoMember are
	/// read or written.
	/// </summary>
	[ProtoContract]
	public class DeTuPB : IExtensible
	{
		/// <summary>
		/// Stores incoming fields whose tags match no member here; it stays null until
		/// GetExtensionObject is asked to create it.
		/// </summary>
		private IExtension __pbn__extensionData;

		private long _id;

		private long _playerId;

		private int _infoId;

		private int _quality;

		private int _star;

		private int _classId;

		private int _level;

		private long _exp;

		private int _thamBayId;

		private int _timeCooldownDanhThuong;

		/// <summary>
		/// Readonly and initialized here, so the map is never null; deserialization adds entries to
		/// this same instance rather than replacing it.
		/// </summary>
		private readonly Dictionary<int, long> _listChiSo = new Dictionary<int, long>();

		private readonly Dictionary<int, int> _listHieuUng = new Dictionary<int, int>();

		private int _pointDamage;

		private int _pointHp;

		private int _pointThanPhap;

		private int _pointChakra;

		/// <summary>
		/// Has no initializer, so the array is null until a setter or deserialization assigns it,
		/// and readers must check for null before iterating.
		/// </summary>
		private int[] _listSkillActive;

		private int[] _listBiThuatActive;

		private long[] _listEquips;

		private readonly Dictionary<int, long> _listTimeCooldownBiThuat = new Dictionary<int, long>();

		private readonly Dictionary<int, int> _listBuffLevel50 = new Dictionary<int, int>();

		private readonly Dictionary<int, int> _listThucTinh = new Dictionary<int, int>();

		private int _levelThucTinh;

		private readonly List<string> _listDesBuff = new List<string>();

		private int _characterId;

		private int _skinId;

		private int _numberTheTay;

		private int[] _listSkillByTrangBi;

		private long _idSkinGallery;

		private readonly Dictionary<int, int> _listSkillAndvalue = new Dictionary<int, int>();

		private int[] _listIdNoiTai;

		private int _idHaoQuang;

		private int _idBangTen;

		/// <summary>
		/// The wire format identifies this field only by tag 1, and Name only affects the field
		/// name in a generated schema; changing or reusing a tag number breaks data already
		/// encoded.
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

		[ProtoMember(2)]
		public long playerId
		{
			get
			{
				return _playerId;
			}
			set
			{
				_playerId = value;
			}
		}

		[ProtoMember(3)]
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

		[ProtoMember(4, Name = "quality")]
		public int Quality
		{
			get
			{
				return _quality;
			}
			set
			{
				_quality = value;
			}
		}

		[ProtoMember(5, Name = "star")]
		public int Star
		{
			get
			{
				return _star;
			}
			set
			{
				_star = value;
			}
		}

		[ProtoMember(6)]
		public int classId
		{
			get
			{
				return _classId;
			}
			set
			{
				_classId = value;
			}
		}

		[ProtoMember(7, Name = "level")]
		public int Level
		{
			get
			{
				return _level;
			}
			set
			{
				_level = value;
			}
		}

		[ProtoMember(8, Name = "exp")]
		public long Exp
		{
			get
			{
				return _exp;
			}
			set
			{
				_exp = value;
			}
		}

		[ProtoMember(9)]
		public int thamBayId
		{
			get
			{
				return _thamBayId;
			}
			set
			{
				_thamBayId = value;
			}
		}

		/// <summary>
		/// Tag numbers jump from 9 to 12 here, and no member of this class uses 10 or 11.
		/// </summary>
		[ProtoMember(12)]
		public int timeCooldownDanhThuong
		{
			get
			{
				return _timeCooldownDanhThuong;
			}
			set
			{
				_timeCooldownDanhThuong = value;
			}
		}

		/// <summary>
		/// Getter-only, so callers and the serializer change the contents in place and never the
		/// reference; the map starts empty.
		/// </summary>
		[ProtoMember(13, Name = "listChiSo")]
		public Dictionary<int, long> listChiSoes => _listChiSo;

		[ProtoMember(14, Name = "listHieuUng")]
		public Dictionary<int, int> listHieuUngs => _listHieuUng;

		[ProtoMember(15)]
		public int pointDamage
		{
			get
			{
				return _pointDamage;
			}
			set
			{
				_pointDamage = value;
			}
		}

		[ProtoMember(16)]
		public int pointHp
		{
			get
			{
				return _pointHp;
			}
			set
			{
				_pointHp = value;
			}
		}

		[ProtoMember(17)]
		public int pointThanPhap
		{
			get
			{
				return _pointThanPhap;
			}
			set
			{
				_pointThanPhap = value;
			}
		}

		[ProtoMember(18)]
		public int pointChakra
		{
			get
			{
				return _pointChakra;
			}
			set
			{
				_pointChakra = value;
			}
		}

		/// <summary>
		/// Packed encoding writes all elements in one length-delimited block instead of repeating
		/// the tag for each element.
		/// </summary>
		[ProtoMember(19, Name = "listSkillActive", IsPacked = true)]
		public int[] listSkillActives
		{
			get
			{
				return _listSkillActive;
			}
			set
			{
				_listSkillActive = value;
			}
		}

		[ProtoMember(20, Name = "listBiThuatActive", IsPacked = true)]
		public int[] listBiThuatActives
		{
			get
			{
				return _listBiThuatActive;
			}
			set
			{
				_listBiThuatActive = value;
			}
		}

		/// <summary>
		/// Same packed layout as the int arrays, but each element is encoded as a 64-bit varint.
		/// </summary>
		[ProtoMember(21, IsPacked = true)]
		public long[] listEquips
		{
			get
			{
				return _listEquips;
			}
			set
			{
				_listEquips = value;
			}
		}

		/// <summary>
		/// Maps go over the wire as repeated key/value entries under a single tag.
		/// </summary>
		[ProtoMember(22, Name = "listTimeCooldownBiThuat")]
		public Dictionary<int, long> listTimeCooldownBiThuats => _listTimeCooldownBiThuat;

		[ProtoMember(23, Name = "listBuffLevel50")]
		public Dictionary<int, int> listBuffLevel50s => _listBuffLevel50;

		[ProtoMember(24, Name = "listThucTinh")]
		public Dictionary<int, int> listThucTinhs => _listThucTinh;

		[ProtoMember(25)]
		public int levelThucTinh
		{
			get
			{
				return _levelThucTinh;
			}
			set
			{
				_levelThucTinh = value;
			}
		}

		/// <summary>
		/// Strings are length-delimited and cannot be packed, so this repeated field has no
		/// IsPacked and writes one tag per entry.
		/// </summary>
		[ProtoMember(26, Name = "listDesBuff")]
		public List<string> listDesBuffs => _listDesBuff;

		[ProtoMember(27)]
		public int characterId
		{
			get
			{
				return _characterId;
			}
			set
			{
				_characterId = value;
			}
		}

		[ProtoMember(28)]
		public int skinId
		{
			get
			{
				return _skinId;
			}
			set
			{
				_skinId = value;
			}
		}

		[ProtoMember(29)]
		public int numberTheTay
		{
			get
			{
				return _numberTheTay;
			}
			set
			{
				_numberTheTay = value;
			}
		}

		[ProtoMember(30, Name = "listSkillByTrangBi", IsPacked = true)]
		public int[] listSkillByTrangBis
		{
			get
			{
				return _listSkillByTrangBi;
			}
			set
			{
				_listSkillByTrangBi = value;
			}
		}

		[ProtoMember(31)]
		public long idSkinGallery
		{
			get
			{
				return _idSkinGallery;
			}
			set
			{
				_idSkinGallery = value;
			}
		}

		[ProtoMember(32, Name = "listSkillAndvalue")]
		public Dictionary<int, int> listSkillAndvalues => _listSkillAndvalue;

		[ProtoMember(33, Name = "listIdNoiTai", IsPacked = true)]
		public int[] listIdNoiTais
		{
			get
			{
				return _listIdNoiTai;
			}
			set
			{
				_listIdNoiTai = value;
			}
		}

		[ProtoMember(34)]
		public int idHaoQuang
		{
			get
			{
				return _idHaoQuang;
			}
			set
			{
				_idHaoQuang = value;
			}
		}

		[ProtoMember(35)]
		public int idBangTen
		{
			get
			{
				return _idBangTen;
			}
			set
			{
				_idBangTen = value;
			}
		}

		/// <summary>
		/// Unknown fields are kept in the extension data.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			// Passes the field by ref so the helper can create and store the extension object when
			// createIfMissing is true; otherwise it returns whatever the field holds, which may be
			// null.
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}
	}
}
