/*
 * Defines protobuf-net message contracts for two kinds of room listing. One is a training-battle
 * entry carrying two names with two levels, plus a wrapper that holds a repeated list of such
 * entries. The other is a room record that nests a repeated list of player records alongside a
 * stake amount, an optional password, two readiness flags and a remaining-time value. Each class
 * is a plain property bag, and wire compatibility rests entirely on the ProtoMember tag numbers,
 * not on property order or names. Nested messages are reached only through read-only list
 * properties, which protobuf-net fills by appending while deserializing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace DataResponsePB
{
    /// <summary>
    /// One training-room entry whose tags 3 to 6 pair up by suffix, so Name1 (tag 3) goes with
    /// Level1 (tag 5) and Name2 (tag 4) with Level2 (tag 6).
    /// </summary>
    [ProtoContract]
    public class BattleRoomTrainInfoPB : IExtensible
    {
        private IExtension __pbn__extensionData;
        /// <summary>
        /// Backing fields hold raw values with no checks, so negative IDs or null names pass
        /// through serialization unchanged.
        /// </summary>
        private int _roomID;
        private int _battleID;
        private string _name1;
        private string _name2;
        private int _level1;
        private int _level2;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }

        /// <summary>
        /// The tag number is the field's identity on the wire, and renumbering it would stop
        /// payloads already produced elsewhere from decoding into this property.
        /// </summary>
        [ProtoMember(1)]
        public int roomID
        {
            get
            {
                return _roomID;
            }
            set
            {
                _roomID = value;
            }
        }

        [ProtoMember(2)]
        public int battleID
        {
            get
            {
                return _battleID;
            }
            set
            {
                _battleID = value;
            }
        }

        /// <summary>
        /// Name only sets the schema field name, and binary payloads carry just tag 3. A null
        /// string is not written and stays null after a round trip, while an empty string is
        /// written and comes back empty.
        /// </summary>
        [DefaultValue(null)]
        [ProtoMember(3, Name = "name_1")]
        public string Name1
        {
            get
            {
                return _name1;
            }
            set
            {
                _name1 = value;
            }
        }

        [DefaultValue(null)]
        [ProtoMember(4, Name = "name_2")]
        public string Name2
        {
            get
            {
                return _name2;
            }
            set
            {
                _name2 = value;
            }
        }

        /// <summary>
        /// Under protobuf-net's default implicit-zero handling, a level of 0 is left out of the
        /// payload and reads back as 0 from the field's initial value.
        /// </summary>
        [ProtoMember(5, Name = "level_1")]
        public int Level1
        {
            get
            {
                return _level1;
            }
            set
            {
                _level1 = value;
            }
        }

        [ProtoMember(6, Name = "level_2")]
        public int Level2
        {
            get
            {
                return _level2;
            }
            set
            {
                _level2 = value;
            }
        }

        public BattleRoomTrainInfoPB()
        {
        }
    }

    [ProtoContract]
    public class ListBattleRoomTrainInfoPB : IExtensible
    {
        private IExtension __pbn__extensionData;
        /// <summary>
        /// Read-only and created eagerly, so the getter never returns null. Deserialization appends
        /// each decoded tag-1 item to this same instance, and an empty list writes no bytes.
        /// </summary>
        private readonly List<BattleRoomTrainInfoPB> _listBattleIDs = new List<BattleRoomTrainInfoPB>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Allocates extension storage in __pbn__extensionData only when createIfMissing is
            // true, letting fields with unrecognised tags survive a read-then-write round trip.
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        /// <summary>
        /// The schema name listBattleID differs from the C# property listBattleIDs, but only tag 1
        /// matters in binary payloads.
        /// </summary>
        [ProtoMember(1, Name = "listBattleID")]
        public List<BattleRoomTrainInfoPB> listBattleIDs
        {
            get
            {
                return _listBattleIDs;
            }
        }

        public ListBattleRoomTrainInfoPB()
        {
        }
    }

    [ProtoContract]
    public class DauTruongHaiTacPlayerPB : IExtensible
    {
        private IExtension __pbn__extensionData;
        /// <summary>
        /// A 64-bit id, unlike the int ids of the room types, so values beyond int.MaxValue such as
        /// 3000000000 fit.
        /// </summary>
        private long _playerId;
        private string _name;
        private string _avatar;
        private int _teamId;
        private int _type;
        private int _level;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        [ProtoMember(1)]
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

        [DefaultValue(null)]
        [ProtoMember(2, Name = "name")]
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

        [DefaultValue(null)]
        [ProtoMember(3, Name = "avatar")]
        public string Avatar
        {
            get
            {
                return _avatar;
            }
            set
            {
                _avatar = value;
            }
        }

        [ProtoMember(4)]
        public int teamId
        {
            get
            {
                return _teamId;
            }
            set
            {
                _teamId = value;
            }
        }

        [ProtoMember(5, Name = "type")]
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

        [ProtoMember(6, Name = "level")]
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

        public DauTruongHaiTacPlayerPB()
        {
        }
    }

    [ProtoContract]
    public class DauTruongHaiTacRoomPB : IExtensible
    {
        private IExtension __pbn__extensionData;
        private int _id;
        /// <summary>
        /// Kept as a 64-bit amount, and a value of 0 is omitted on the wire and decoded back as 0.
        /// </summary>
        private long _mucCuoc;
        private string _pass;
        /// <summary>
        /// Holds the nested player messages in payload order, and additions go through
        /// listPlayers.Add because the property has no setter.
        /// </summary>
        private readonly List<DauTruongHaiTacPlayerPB> _listPlayers = new List<DauTruongHaiTacPlayerPB>();
        private bool _team1Ready;
        private bool _team2Ready;
        private string _avatar;
        private long _timeRemain;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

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

        [ProtoMember(2)]
        public long mucCuoc
        {
            get
            {
                return _mucCuoc;
            }
            set
            {
                _mucCuoc = value;
            }
        }

        [DefaultValue(null)]
        [ProtoMember(3, Name = "pass")]
        public string Pass
        {
            get
            {
                return _pass;
            }
            set
            {
                _pass = value;
            }
        }

        [ProtoMember(4, Name = "listPlayer")]
        public List<DauTruongHaiTacPlayerPB> listPlayers
        {
            get
            {
                return _listPlayers;
            }
        }

        /// <summary>
        /// The two readiness flags are independent. False is not written, so a payload without tag
        /// 5 reads as false.
        /// </summary>
        [ProtoMember(5)]
        public bool team1Ready
        {
            get
            {
                return _team1Ready;
            }
            set
            {
                _team1Ready = value;
            }
        }

        [ProtoMember(6)]
        public bool team2Ready
        {
            get
            {
                return _team2Ready;
            }
            set
            {
                _team2Ready = value;
            }
        }

        /// <summary>
        /// Shares the avatar name with the player type, but it is tag 7 of the room message, so the
        /// two never collide.
        /// </summary>
        [DefaultValue(null)]
        [ProtoMember(7, Name = "avatar")]
        public string Avatar
        {
            get
            {
                return _avatar;
            }
            set
            {
                _avatar = value;
            }
        }

        /// <summary>
        /// Carried as a raw 64-bit number, and this type performs no countdown of its own.
        /// </summary>
        [ProtoMember(8)]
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

        /// <summary>
        /// Leaves every scalar at its default. The list already exists from its field initializer,
        /// so a new room can be filled without further setup.
        /// </summary>
        public DauTruongHaiTacRoomPB()
        {
        }
    }
}
