/*
 * Holds one skill's stats for two formats: protobuf-net reads and writes fields 1 to 22, and
 * Newtonsoft.Json maps the public properties by their own names. Private setter-only properties
 * add snake_case JSON keys that write into the same backing fields. As a result, JSON input may
 * use either spelling, while JSON output uses only the property names. indexSkill and slotSkill
 * have no field number, so they come only from JSON input or code. Unknown protobuf fields are
 * kept through the extension hook at the end.
 */
using System.ComponentModel;
using Newtonsoft.Json;
using ProtoBuf;

namespace DataResponsePB;

[ProtoContract]
public class SkillInfoPB : IExtensible
{
	private IExtension __pbn__extensionData;

	private int _id;

	private string _name;

	private int _type;

	private int _typeRange;

	private int _idCharacter;

	private int _idSkill;

	private int _level;

	private int _damage;

	private int _value1;

	private int _value2;

	private int _value3;

	private int _cooldown;

	private int _range;

	private int _mana;

	private int _levelRequire;

	private int _duringTime;

	private int _numberInfluence;

	private int _rangeInfluence;

	private int _itemUpgrade;

	private int _quality;

	private int _itemUpgrade2;

	private int _numberUpgrade2;

	private int _indexSkill;

	private int _slotSkill;

	/// <summary>
	/// The number in ProtoMember is the wire identity and Name only labels the field in a schema,
	/// so changing a number breaks existing protobuf data while renaming a property does not.
	/// </summary>
	[ProtoMember(1, Name = "id")]
	public int Id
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
	/// DefaultValue(null) tells protobuf-net that null is the default, so a null Name is not
	/// written and an absent field leaves it null.
	/// </summary>
	[ProtoMember(2, Name = "name")]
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

	[ProtoMember(3, Name = "type")]
	public int Type
	{
		get
		{
			return _type;
		}
		set
		{
			_type = value;
		}
	}

	/// <summary>
	/// With no Name given, the schema label falls back to the member name, here typeRange; the same
	/// holds for the other lower-case members.
	/// </summary>
	[ProtoMember(4)]
	public int typeRange
	{
		get
		{
			return _typeRange;
		}
		set
		{
			_typeRange = value;
		}
	}

	[ProtoMember(5)]
	public int idCharacter
	{
		get
		{
			return _idCharacter;
		}
		set
		{
			_idCharacter = value;
		}
	}

	[ProtoMember(6)]
	public int idSkill
	{
		get
		{
			return _idSkill;
		}
		set
		{
			_idSkill = value;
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

	[ProtoMember(8, Name = "damage")]
	public int Damage
	{
		get
		{
			return _damage;
		}
		set
		{
			_damage = value;
		}
	}

	[ProtoMember(9, Name = "value1")]
	public int Value1
	{
		get
		{
			return _value1;
		}
		set
		{
			_value1 = value;
		}
	}

	[ProtoMember(10, Name = "value2")]
	public int Value2
	{
		get
		{
			return _value2;
		}
		set
		{
			_value2 = value;
		}
	}

	[ProtoMember(11, Name = "value3")]
	public int Value3
	{
		get
		{
			return _value3;
		}
		set
		{
			_value3 = value;
		}
	}

	[ProtoMember(12, Name = "cooldown")]
	public int Cooldown
	{
		get
		{
			return _cooldown;
		}
		set
		{
			_cooldown = value;
		}
	}

	[ProtoMember(13, Name = "range")]
	public int Range
	{
		get
		{
			return _range;
		}
		set
		{
			_range = value;
		}
	}

	[ProtoMember(14, Name = "mana")]
	public int Mana
	{
		get
		{
			return _mana;
		}
		set
		{
			_mana = value;
		}
	}

	[ProtoMember(15)]
	public int levelRequire
	{
		get
		{
			return _levelRequire;
		}
		set
		{
			_levelRequire = value;
		}
	}

	[ProtoMember(16)]
	public int duringTime
	{
		get
		{
			return _duringTime;
		}
		set
		{
			_duringTime = value;
		}
	}

	[ProtoMember(17)]
	public int numberInfluence
	{
		get
		{
			return _numberInfluence;
		}
		set
		{
			_numberInfluence = value;
		}
	}

	[ProtoMember(18)]
	public int rangeInfluence
	{
		get
		{
			return _rangeInfluence;
		}
		set
		{
			_rangeInfluence = value;
		}
	}

	[ProtoMember(19)]
	public int itemUpgrade
	{
		get
		{
			return _itemUpgrade;
		}
		set
		{
			_itemUpgrade = value;
		}
	}

	[ProtoMember(20, Name = "quality")]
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

	[ProtoMember(21)]
	public int itemUpgrade2
	{
		get
		{
			return _itemUpgrade2;
		}
		set
		{
			_itemUpgrade2 = value;
		}
	}

	[ProtoMember(22)]
	public int numberUpgrade2
	{
		get
		{
			return _numberUpgrade2;
		}
		set
		{
			_numberUpgrade2 = value;
		}
	}

	/// <summary>
	/// JsonIgnore keeps this out of JSON output and away from the key indexSkill, and without a
	/// ProtoMember it never crosses protobuf; only index_skill in JSON input or code sets it.
	/// </summary>
	[JsonIgnore]
	public int indexSkill
	{
		get
		{
			return _indexSkill;
		}
		set
		{
			_indexSkill = value;
		}
	}

	[JsonIgnore]
	public int slotSkill
	{
		get
		{
			return _slotSkill;
		}
		set
		{
			_slotSkill = value;
		}
	}

	/// <summary>
	/// Being setter-only, this is used by Newtonsoft only when reading, so the key type_range lands
	/// in _typeRange. If a document has both spellings, the later one wins:
	/// {"typeRange":1,"type_range":2} leaves 2.
	/// </summary>
	[JsonProperty("type_range")]
	private int TypeRangeSnake
	{
		set
		{
			_typeRange = value;
		}
	}

	[JsonProperty("id_character")]
	private int IdCharacterSnake
	{
		set
		{
			_idCharacter = value;
		}
	}

	[JsonProperty("id_skill")]
	private int IdSkillSnake
	{
		set
		{
			_idSkill = value;
		}
	}

	[JsonProperty("level_require")]
	private int LevelRequireSnake
	{
		set
		{
			_levelRequire = value;
		}
	}

	[JsonProperty("during_time")]
	private int DuringTimeSnake
	{
		set
		{
			_duringTime = value;
		}
	}

	[JsonProperty("number_influence")]
	private int NumberInfluenceSnake
	{
		set
		{
			_numberInfluence = value;
		}
	}

	[JsonProperty("range_influence")]
	private int RangeInfluenceSnake
	{
		set
		{
			_rangeInfluence = value;
		}
	}

	[JsonProperty("item_upgrade")]
	private int ItemUpgradeSnake
	{
		set
		{
			_itemUpgrade = value;
		}
	}

	[JsonProperty("item_upgrade2")]
	private int ItemUpgrade2Snake
	{
		set
		{
			_itemUpgrade2 = value;
		}
	}

	[JsonProperty("number_upgrade2")]
	private int NumberUpgrade2Snake
	{
		set
		{
			_numberUpgrade2 = value;
		}
	}

	[JsonProperty("index_skill")]
	private int IndexSkillSnake
	{
		set
		{
			_indexSkill = value;
		}
	}

	[JsonProperty("slot_skill")]
	private int SlotSkillSnake
	{
		set
		{
			_slotSkill = value;
		}
	}

	/// <summary>
	/// Leaves ints at 0 and Name null, the same values protobuf-net assumes for fields absent from
	/// a message.
	/// </summary>
	public SkillInfoPB()
	{
	}

	/// <summary>
	/// Lets protobuf-net keep fields whose numbers this class does not declare in
	/// __pbn__extensionData, creating that store only when createIfMissing is true.
	/// </summary>
	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
	{
		return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
	}
}
