/*
 * Protobuf-net message carrying skill state: packed arrays of unlocked ids, two int-to-int maps,
 * the id being learned, its remaining time and a point count. Members are serialized by field
 * numbers 1 to 7, and fields this class does not define are held in the extension object.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace DataResponsePB;

[ProtoContract]
public class SkillDataPB : IExtensible
{
	private IExtension __pbn__extensionData;
	private int[] _listSkillUnlocks;
	/// <summary>
	/// This field is readonly and has only a getter, so protobuf-net adds decoded entries to this
	/// existing dictionary instead of replacing it.
	/// </summary>
	private readonly Dictionary<int, int> _mapSkillSlots = new Dictionary<int, int>();
	private int[] _listBiThuatUnlocks;
	private readonly Dictionary<int, int> _mapBiThuatActives = new Dictionary<int, int>();
	private int _skillIdLearning;
	private long _timeLearnSkillRemain;
	private int _pointUpSkill;

	/// <summary>
	/// With packed encoding, all ids go into one length-delimited field. The array stays null until
	/// it is assigned or decoded.
	/// </summary>
	[ProtoMember(1, Name = "listSkillUnlock", IsPacked = true)]
	public int[] listSkillUnlocks
	{
		get
		{
			return _listSkillUnlocks;
		}
		set
		{
			_listSkillUnlocks = value;
		}
	}

	[ProtoMember(2, Name = "mapSkillSlot")]
	public Dictionary<int, int> mapSkillSlots => _mapSkillSlots;

	[ProtoMember(3, Name = "listBiThuatUnlock", IsPacked = true)]
	public int[] listBiThuatUnlocks
	{
		get
		{
			return _listBiThuatUnlocks;
		}
		set
		{
			_listBiThuatUnlocks = value;
		}
	}

	[ProtoMember(4, Name = "mapBiThuatActive")]
	public Dictionary<int, int> mapBiThuatActives => _mapBiThuatActives;

	[ProtoMember(5)]
	public int skillIdLearning
	{
		get
		{
			return _skillIdLearning;
		}
		set
		{
			_skillIdLearning = value;
		}
	}

	[ProtoMember(6)]
	public long timeLearnSkillRemain
	{
		get
		{
			return _timeLearnSkillRemain;
		}
		set
		{
			_timeLearnSkillRemain = value;
		}
	}

	[ProtoMember(7)]
	public int pointUpSkill
	{
		get
		{
			return _pointUpSkill;
		}
		set
		{
			_pointUpSkill = value;
		}
	}

	/// <summary>
	/// The unknown-field store is created only when createIfMissing is true.
	/// </summary>
	IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{
		return global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
	}
}
