/*
 * Declares protobuf-net message contracts for equipment and upgrade data, held as plain get/set
 * properties with no logic of their own. The serializer maps each property by the number in its
 * ProtoMember attribute, so those numbers, not the C# names, must match the peer's schema.
 * EquipUpgradeInfoPacketPB is the only container, carrying repeated EquipUpgradeInfoPB and
 * EquipUpgradeDaRatePB entries, while the other classes stand alone. Each class keeps its own
 * extension object, so fields this contract does not declare survive a read and rewrite of that
 * instance.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;
namespace DataResponsePB
{
	/// <summary>
	/// Under protobuf-net's default settings, zero-valued ints are not written, so a reader cannot
	/// tell an explicit 0 in id, type, quality or value from an absent field.
	/// </summary>
	[ProtoContract]
    public class EquipInfoPB : IExtensible
    {
        private int _id;
        /// <summary>
        /// Field numbers 1 to 6 are the wire identity, and renumbering breaks decoding against
        /// existing peers. The Name text only affects generated schema.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = "id")]
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _name;
        /// <summary>
        /// A name the peer never sent reads back as null, so callers must null-check it before use.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = "name")]
        [global::System.ComponentModel.DefaultValue(null)]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private int _type;
        [global::ProtoBuf.ProtoMember(3, Name = "type")]
        public int Type
        {
            get { return _type; }
            set { _type = value; }
        }

        private int _levelRequire;
        /// <summary>
        /// With no Name given, schema output uses the property name levelRequire as it stands,
        /// while the wire still uses field 4.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4)]
        public int levelRequire
        {
            get { return _levelRequire; }
            set { _levelRequire = value; }
        }

        private int _quality;
        [global::ProtoBuf.ProtoMember(5, Name = "quality")]
        public int Quality
        {
            get { return _quality; }
            set { _quality = value; }
        }

        private int _value;
        [global::ProtoBuf.ProtoMember(6, Name = "value")]
        public int Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// Stays null until the serializer calls GetExtensionObject with createIfMissing true. The
        /// field is passed by ref so the lazily created object is stored here.
        /// </summary>
        private IExtension __pbn__extensionData;
        /// <summary>
        /// Unknown fields are kept in the extension data.
        /// </summary>
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing); }
    }

	/// <summary>
	/// Carries the equipment id as a 64-bit long, unlike the int Id of EquipInfoPB. It also holds
	/// two flags and two ints, and false flags and zero ints are omitted when written.
	/// </summary>
	[ProtoContract]
    public class EquipUpgradePB : IExtensible
    {
        private long _equipId;
        [global::ProtoBuf.ProtoMember(1)]
        public long equipId
        {
            get { return _equipId; }
            set { _equipId = value; }
        }

        private bool _baohiem;
        [global::ProtoBuf.ProtoMember(2, Name = "baohiem")]
        public bool Baohiem
        {
            get { return _baohiem; }
            set { _baohiem = value; }
        }

        private bool _coMayMan;
        [global::ProtoBuf.ProtoMember(3)]
        public bool coMayMan
        {
            get { return _coMayMan; }
            set { _coMayMan = value; }
        }

        private int _type;
        [global::ProtoBuf.ProtoMember(4, Name = "type")]
        public int Type
        {
            get { return _type; }
            set { _type = value; }
        }

        private int _baoHiemId;
        [global::ProtoBuf.ProtoMember(5)]
        public int baoHiemId
        {
            get { return _baoHiemId; }
            set { _baoHiemId = value; }
        }

        private IExtension __pbn__extensionData;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing); }
    }

	[ProtoContract]
    public class MergeWaponePB : IExtensible
    {
        private bool _success;
        [global::ProtoBuf.ProtoMember(1, Name = "success")]
        public bool Success
        {
            get { return _success; }
            set { _success = value; }
        }

        private int _wapone;
        [global::ProtoBuf.ProtoMember(2, Name = "wapone")]
        public int Wapone
        {
            get { return _wapone; }
            set { _wapone = value; }
        }

        /// <summary>
        /// The only 64-bit field in this message, so values above Int32.MaxValue fit here but not
        /// in wapone or manhWapone.
        /// </summary>
        private long _diamond;
        [global::ProtoBuf.ProtoMember(3, Name = "diamond")]
        public long Diamond
        {
            get { return _diamond; }
            set { _diamond = value; }
        }

        private int _manhWapone;
        [global::ProtoBuf.ProtoMember(4)]
        public int manhWapone
        {
            get { return _manhWapone; }
            set { _manhWapone = value; }
        }

        private IExtension __pbn__extensionData;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing); }
    }

	[ProtoContract]
    public class EquipUpgradeInfoPB : IExtensible
    {
        private int _quality;
        [global::ProtoBuf.ProtoMember(1, Name = "quality")]
        public int Quality
        {
            get { return _quality; }
            set { _quality = value; }
        }

        /// <summary>
        /// This field and the next three are strings rather than numbers and are passed through
        /// unparsed, so any conversion is left to callers. A null means the peer sent nothing for
        /// that field.
        /// </summary>
        private string _goldUpgradeLose;
        [global::ProtoBuf.ProtoMember(2)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string goldUpgradeLose
        {
            get { return _goldUpgradeLose; }
            set { _goldUpgradeLose = value; }
        }

        private string _diamondUpgradeLose;
        [global::ProtoBuf.ProtoMember(3)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string diamondUpgradeLose
        {
            get { return _diamondUpgradeLose; }
            set { _diamondUpgradeLose = value; }
        }

        private string _rateIncrease;
        [global::ProtoBuf.ProtoMember(4)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string rateIncrease
        {
            get { return _rateIncrease; }
            set { _rateIncrease = value; }
        }

        private string _valueIncrease;
        [global::ProtoBuf.ProtoMember(5)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string valueIncrease
        {
            get { return _valueIncrease; }
            set { _valueIncrease = value; }
        }

        private IExtension __pbn__extensionData;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing); }
    }

	[ProtoContract]
    public class EquipUpgradeDaRatePB : IExtensible
    {
        private int _type;
        [global::ProtoBuf.ProtoMember(1, Name = "type")]
        public int Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Normal and vip are unparsed strings that stay null when absent, and type is a plain int
        /// that reads as zero when omitted.
        /// </summary>
        private string _normal;
        [global::ProtoBuf.ProtoMember(2, Name = "normal")]
        [global::System.ComponentModel.DefaultValue(null)]
        public string Normal
        {
            get { return _normal; }
            set { _normal = value; }
        }

        private string _vip;
        [global::ProtoBuf.ProtoMember(3, Name = "vip")]
        [global::System.ComponentModel.DefaultValue(null)]
        public string Vip
        {
            get { return _vip; }
            set { _vip = value; }
        }

        private IExtension __pbn__extensionData;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing); }
    }

	/// <summary>
	/// Both lists are created empty with each instance, so a packet with no entries deserializes to
	/// empty lists, never null.
	/// </summary>
	[ProtoContract]
    public class EquipUpgradeInfoPacketPB : IExtensible
    {
        /// <summary>
        /// The list has no setter, so protobuf-net appends each decoded element to this existing
        /// instance. Deserializing into a packet that already holds entries adds to them instead of
        /// replacing them.
        /// </summary>
        private readonly List<EquipUpgradeInfoPB> _listEquipUpgradeInfos = new List<EquipUpgradeInfoPB>();
        [global::ProtoBuf.ProtoMember(1)]
        public List<EquipUpgradeInfoPB> listEquipUpgradeInfos
        {
            get { return _listEquipUpgradeInfos; }
        }

        private readonly List<EquipUpgradeDaRatePB> _listEquipUpgradeDaRates = new List<EquipUpgradeDaRatePB>();
        /// <summary>
        /// The schema name listEquipUpgradeDaRate differs from the property name. Only field number
        /// 2 matters on the wire, so either name can change without affecting decoding.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = "listEquipUpgradeDaRate")]
        public List<EquipUpgradeDaRatePB> listEquipUpgradeDaRates
        {
            get { return _listEquipUpgradeDaRates; }
        }

        private IExtension __pbn__extensionData;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing); }
    }
}
