/*
 * Defines protobuf-net message contracts for guild data and for one record holding a map and a
 * list, and each class only holds values. protobuf-net reads and writes the marked properties by
 * tag number. Callers fill the settable properties and add entries to the map properties before
 * serializing. On deserializing, protobuf-net sets scalars through their setters and fills the
 * get-only dictionaries in place. Nothing here validates or converts values, and peers stay
 * compatible only while each tag keeps its number and type.
 */
namespace DataResponsePB
{
    /// <summary>
    /// Guild snapshot with tags 1 through 18, none skipped. A new field needs a fresh tag, because
    /// reusing or renumbering one makes peers read bytes into the wrong property.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class GuildInfoPBResponse : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        private int _id;
        private int _flagId;
        private string _name;
        private long _masterId;
        private string _masterName;
        private string _slogan;
        private int _level;
        private int _exp;
        private long _guildGold;
        private int _numberThamGiaPhoBan;
        private string _timeCreate;
        private int _currentMember;
        private int _maxMember;
        private long _power;
        private int _numberWaitJoin;
        private int _rank;
        /// <summary>
        /// Created once with the object and never replaced, since the field is readonly and the
        /// property has no setter. Callers fill it with Add or the indexer instead of assigning a
        /// new map.
        /// </summary>
        private readonly global::System.Collections.Generic.Dictionary<int, int> _guildTechMap = new global::System.Collections.Generic.Dictionary<int, int>();
        private int _typeMember;

        /// <summary>
        /// Returns null for any createIfMissing value, so protobuf-net gets no extension object
        /// from this class.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return default;
        }

        /// <summary>
        /// Name only sets the field name used in schema and text output. The binary encoding
        /// identifies this value by tag 1, so renaming the property or the Name leaves existing
        /// messages readable.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = "id")]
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

        [global::ProtoBuf.ProtoMember(2)]
        public int flagId
        {
            get
            {
                return _flagId;
            }
            set
            {
                _flagId = value;
            }
        }

        /// <summary>
        /// The null default matches an unset string, so a null Name is left out of the message and
        /// reads back as null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = "name")]
        [global::System.ComponentModel.DefaultValue((string)null)]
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
        /// Held as a 64-bit value, unlike the int Id, so it can carry values above 2,147,483,647;
        /// narrowing it to int would truncate them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4)]
        public long masterId
        {
            get
            {
                return _masterId;
            }
            set
            {
                _masterId = value;
            }
        }

        [global::ProtoBuf.ProtoMember(5)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public string masterName
        {
            get
            {
                return _masterName;
            }
            set
            {
                _masterName = value;
            }
        }

        [global::ProtoBuf.ProtoMember(6, Name = "slogan")]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public string Slogan
        {
            get
            {
                return _slogan;
            }
            set
            {
                _slogan = value;
            }
        }

        /// <summary>
        /// protobuf-net by default omits an int field whose value is 0, so a Level of 0 is not
        /// written and reads back as 0 from the field default. The same holds for every int and
        /// long property in this file.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, Name = "level")]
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

        [global::ProtoBuf.ProtoMember(8, Name = "exp")]
        public int Exp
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

        [global::ProtoBuf.ProtoMember(9)]
        public long guildGold
        {
            get
            {
                return _guildGold;
            }
            set
            {
                _guildGold = value;
            }
        }

        [global::ProtoBuf.ProtoMember(10)]
        public int numberThamGiaPhoBan
        {
            get
            {
                return _numberThamGiaPhoBan;
            }
            set
            {
                _numberThamGiaPhoBan = value;
            }
        }

        /// <summary>
        /// Carried as plain text; nothing here parses or checks its format.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public string timeCreate
        {
            get
            {
                return _timeCreate;
            }
            set
            {
                _timeCreate = value;
            }
        }

        [global::ProtoBuf.ProtoMember(12)]
        public int currentMember
        {
            get
            {
                return _currentMember;
            }
            set
            {
                _currentMember = value;
            }
        }

        /// <summary>
        /// Nothing ties this to currentMember, so a message whose currentMember exceeds maxMember
        /// is stored as it is.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13)]
        public int maxMember
        {
            get
            {
                return _maxMember;
            }
            set
            {
                _maxMember = value;
            }
        }

        [global::ProtoBuf.ProtoMember(14, Name = "power")]
        public long Power
        {
            get
            {
                return _power;
            }
            set
            {
                _power = value;
            }
        }

        [global::ProtoBuf.ProtoMember(15)]
        public int numberWaitJoin
        {
            get
            {
                return _numberWaitJoin;
            }
            set
            {
                _numberWaitJoin = value;
            }
        }

        [global::ProtoBuf.ProtoMember(16, Name = "rank")]
        public int Rank
        {
            get
            {
                return _rank;
            }
            set
            {
                _rank = value;
            }
        }

        /// <summary>
        /// Only a getter is exposed, so protobuf-net merges the decoded key/value pairs into the
        /// existing dictionary. A message without tag 17 leaves the map empty, never null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(17, Name = "guildTechMap")]
        public global::System.Collections.Generic.Dictionary<int, int> guildTechMaps
        {
            get
            {
                return _guildTechMap;
            }
        }

        [global::ProtoBuf.ProtoMember(18)]
        public int typeMember
        {
            get
            {
                return _typeMember;
            }
            set
            {
                _typeMember = value;
            }
        }

        /// <summary>
        /// Does no work: the tech dictionary comes from its field initializer, strings stay null
        /// and numbers stay zero until set.
        /// </summary>
        public GuildInfoPBResponse()
        {
        }

        // Not carried by this version's messages: stays at its default.
        public int IsRequestJoin { get; set; }
        // Not carried by this version's messages: stays at its default.
        public int TechPoint { get; set; }
        // Not carried by this version's messages: stays at its default.
        public long TechExp { get; set; }
        // Not carried by this version's messages: stays at its default.
        public long NextTechExp { get; set; }
        // Not carried by this version's messages: stays at its default.
        public int Property1 { get; set; }
    }

    /// <summary>
    /// Three-field message that pairs a 64-bit player id with an int guild id and a guild name,
    /// identified on the wire by tags 1 to 3.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class UpdateGuildIdPB : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        private long _playerId;
        private int _guildId;
        private string _nameGuild;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return default;
        }

        [global::ProtoBuf.ProtoMember(1)]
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

        [global::ProtoBuf.ProtoMember(2)]
        public int guildId
        {
            get
            {
                return _guildId;
            }
            set
            {
                _guildId = value;
            }
        }

        [global::ProtoBuf.ProtoMember(3)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public string nameGuild
        {
            get
            {
                return _nameGuild;
            }
            set
            {
                _nameGuild = value;
            }
        }

        public UpdateGuildIdPB()
        {
        }
    }

    [global::ProtoBuf.ProtoContract()]
    public class SyvazaTuuPB : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        /// <summary>
        /// Uses the same readonly pattern as the guild tech map: one instance per object, filled in
        /// place on deserialization.
        /// </summary>
        private readonly global::System.Collections.Generic.Dictionary<int, int> _map = new global::System.Collections.Generic.Dictionary<int, int>();
        private int[] _listGiftReceived;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return default;
        }

        [global::ProtoBuf.ProtoMember(1, Name = "map")]
        public global::System.Collections.Generic.Dictionary<int, int> Maps
        {
            get
            {
                return _map;
            }
        }

        /// <summary>
        /// IsPacked writes all elements as one length-delimited block instead of one tag per
        /// element. For example, [3, 7, 9] becomes a single tag 2 header, a length, then three
        /// varints. The field starts null, so readers must check it before indexing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = "listGiftReceived", IsPacked = true)]
        public int[] listGiftReceiveds
        {
            get
            {
                return _listGiftReceived;
            }
            set
            {
                _listGiftReceived = value;
            }
        }

        public SyvazaTuuPB()
        {
        }

        // Not carried by this version's messages: stays at its default.
        public int id { get; set; }
        // Not carried by this version's messages: stays at its default.
        public bool achieved { get; set; }
        // Not carried by this version's messages: stays at its default.
        public string title { get; set; }
        // Not carried by this version's messages: stays at its default.
        public int curValue { get; set; }
        // Not carried by this version's messages: stays at its default (empty).
        public global::System.Collections.Generic.List<MilestonesSyvazaTuuPB> milestonesPBs { get; } = new global::System.Collections.Generic.List<MilestonesSyvazaTuuPB>();
    }
}
