/*
 * Defines a protobuf-net message that groups nested player-data messages and a few scalar values
 * under field tags 1 to 15. Most members are plain get/set wrappers over private fields. The
 * dictionary and the list are created once and exposed without setters, so deserialization fills
 * those same instances. Fields with no matching tag are kept in the extension object, so they
 * survive a read and re-write.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class LoginInfoPB : IExtensible
	{
		/// <summary>
		/// Starts out null. Extensible.GetExtensionObject creates it only when createIfMissing is
		/// true.
		/// </summary>
		private IExtension __pbn__extensionData;

		private MainCharacterPB _dataMain;

		private SkillDataPB _skillData;

		private BagPB _bag;

		private MissionDataPB _mission;

		private MissionDailyDataPB _missionDaily;

		private DiemTiemNangDataPB _diemTiemNang;

		private PropsInfoPB _propInfo;

		/// <summary>
		/// Readonly and set up here because timeItemUseds has no setter. Deserialized entries are
		/// added to this instance, so it is never null.
		/// </summary>
		private readonly Dictionary<int, long> _timeItemUseds = new Dictionary<int, long>();

		private ToDoiInfoPB _toDoiInfo;

		private VipDataPB _vipData;

		private bool _lienKetTaiKhoan;

		private int[] _listThongBao;

		private int _openPhoBan;

		private long _deTuActiveId;

		private readonly List<DeTuPB> _listDetus = new List<DeTuPB>();

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		[ProtoMember(1)]
		public MainCharacterPB dataMain
		{
			get
			{
				return _dataMain;
			}
			set
			{
				_dataMain = value;
			}
		}

		[ProtoMember(2)]
		public SkillDataPB skillData
		{
			get
			{
				return _skillData;
			}
			set
			{
				_skillData = value;
			}
		}

		/// <summary>
		/// The binary format uses only tag 3. Name affects naming in the schema, so renaming the
		/// property is harmless, but changing the number breaks existing data.
		/// </summary>
		[ProtoMember(3, Name = "bag")]
		public BagPB Bag
		{
			get
			{
				return _bag;
			}
			set
			{
				_bag = value;
			}
		}

		[ProtoMember(4, Name = "mission")]
		public MissionDataPB Mission
		{
			get
			{
				return _mission;
			}
			set
			{
				_mission = value;
			}
		}

		[ProtoMember(5)]
		public MissionDailyDataPB missionDaily
		{
			get
			{
				return _missionDaily;
			}
			set
			{
				_missionDaily = value;
			}
		}

		[ProtoMember(6)]
		public DiemTiemNangDataPB diemTiemNang
		{
			get
			{
				return _diemTiemNang;
			}
			set
			{
				_diemTiemNang = value;
			}
		}

		[ProtoMember(7)]
		public PropsInfoPB propInfo
		{
			get
			{
				return _propInfo;
			}
			set
			{
				_propInfo = value;
			}
		}

		/// <summary>
		/// Each map entry is written as a repeated key/value pair under tag 8.
		/// </summary>
		[ProtoMember(8, Name = "timeItemUsed")]
		public Dictionary<int, long> timeItemUseds
		{
			get
			{
				return _timeItemUseds;
			}
		}

		[ProtoMember(9)]
		public ToDoiInfoPB toDoiInfoPB
		{
			get
			{
				return _toDoiInfo;
			}
			set
			{
				_toDoiInfo = value;
			}
		}

		[ProtoMember(10)]
		public VipDataPB vipData
		{
			get
			{
				return _vipData;
			}
			set
			{
				_vipData = value;
			}
		}

		[ProtoMember(11)]
		public bool lienKetTaiKhoan
		{
			get
			{
				return _lienKetTaiKhoan;
			}
			set
			{
				_lienKetTaiKhoan = value;
			}
		}

		/// <summary>
		/// IsPacked writes all ints as one length-prefixed block instead of a tag per element. A
		/// null array writes nothing.
		/// </summary>
		[ProtoMember(12, Name = "listThongBao", IsPacked = true)]
		public int[] listThongBaoes
		{
			get
			{
				return _listThongBao;
			}
			set
			{
				_listThongBao = value;
			}
		}

		[ProtoMember(13)]
		public int openPhoBan
		{
			get
			{
				return _openPhoBan;
			}
			set
			{
				_openPhoBan = value;
			}
		}

		[ProtoMember(14)]
		public long deTuActiveId
		{
			get
			{
				return _deTuActiveId;
			}
			set
			{
				_deTuActiveId = value;
			}
		}

		/// <summary>
		/// Like the dictionary, this list is never replaced. Readers append into it.
		/// </summary>
		[ProtoMember(15, Name = "listDetu")]
		public List<DeTuPB> listDetus
		{
			get
			{
				return _listDetus;
			}
		}

		public LoginInfoPB()
		{
		}
	}
}
