/*
 * Defines protobuf-net message contracts for movement and combat traffic. They cover an idle
 * snapshot (player id, state, cx/cy), a move batch, and two client messages that carry a skill id
 * with enemy, character and deTu ids, the second as packed arrays. Three wrappers hold one
 * long/int dictionary each. The move batch maps a long key to a DataMovePB, whose list holds
 * ToTargetPB steps. Each property reads and writes one backing field, and protobuf-net uses the
 * ProtoMember numbers to map properties to wire fields. Collection members come from field
 * initializers and have no setters, so callers fill them in place.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using Cpp2ILInjected;

namespace DataResponsePB
{
    /// <summary>
    /// Idle snapshot of one player, wire fields 1 to 4. Only playerId has no Name, so schema output
    /// uses the member name "playerId", while the others appear as "state", "cx" and "cy". Renaming
    /// C# properties leaves the binary encoding unchanged. Changing a ProtoMember number stops this
    /// class from reading or writing data produced with the old number.
    /// </summary>
    [ProtoContract]
    [Token(Token = "0x2000595")]
    public class IdleInfoPB : IExtensible
    {
        [Token(Token = "0x4002953")]
        [FieldOffset(Offset = "0x10")]
        private IExtension __pbn__extensionData;

        [Token(Token = "0x4002954")]
        [FieldOffset(Offset = "0x18")]
        private long _playerId;

        [Token(Token = "0x4002955")]
        [FieldOffset(Offset = "0x20")]
        private int _state;

        [Token(Token = "0x4002956")]
        [FieldOffset(Offset = "0x24")]
        private int _cx;

        [Token(Token = "0x4002957")]
        [FieldOffset(Offset = "0x28")]
        private int _cy;

        /// <summary>
        /// Field 1 is written as a varint after tag byte 0x08, computed as (1 &lt;&lt; 3) with wire
        /// type 0. For example, 300 becomes 0x08 0xAC 0x02, three bytes in all.
        /// </summary>
        [Token(Token = "0x1700027E")]
        [ProtoMember(1)]
        public long playerId
        {
            [Token(Token = "0x6002A3A")]
            [Address(RVA = "0x37CED0", Offset = "0x37C2D0", Length = "0x5")]
            get
            {
                return this._playerId;
            }
            [Token(Token = "0x6002A3B")]
            [Address(RVA = "0x3893E0", Offset = "0x3887E0", Length = "0x5")]
            set
            {
                this._playerId = value;
            }
        }

        /// <summary>
        /// protobuf-net writes an int as a plain varint by default, so 0 to 127 take one byte and
        /// any negative value takes ten. A State of 0 equals the implicit zero default that
        /// protobuf-net skips, so it is absent on the wire and reads back as 0.
        /// </summary>
        [Token(Token = "0x1700027F")]
        [ProtoMember(2, Name = "state")]
        public int State
        {
            [Token(Token = "0x6002A3C")]
            [Address(RVA = "0x3CC650", Offset = "0x3CBA50", Length = "0x4")]
            get
            {
                return this._state;
            }
            [Token(Token = "0x6002A3D")]
            [Address(RVA = "0x3CC660", Offset = "0x3CBA60", Length = "0x4")]
            set
            {
                this._state = value;
            }
        }

        /// <summary>
        /// Field 3 uses tag 0x18, which is (3 &lt;&lt; 3) with wire type 0. A Cx of -1 costs that
        /// tag plus ten varint bytes. Nothing here links Cx to Cy; each is set and read on its own.
        /// </summary>
        [Token(Token = "0x17000280")]
        [ProtoMember(3, Name = "cx")]
        public int Cx
        {
            [Token(Token = "0x6002A3E")]
            [Address(RVA = "0x4AB9F0", Offset = "0x4AADF0", Length = "0x4")]
            get
            {
                return this._cx;
            }
            [Token(Token = "0x6002A3F")]
            [Address(RVA = "0x569490", Offset = "0x568890", Length = "0x4")]
            set
            {
                this._cx = value;
            }
        }

        /// <summary>
        /// Field 4 uses tag 0x20 and follows the same encoding and zero-omission rules as Cx.
        /// </summary>
        [Token(Token = "0x17000281")]
        [ProtoMember(4, Name = "cy")]
        public int Cy
        {
            [Token(Token = "0x6002A40")]
            [Address(RVA = "0x4AB910", Offset = "0x4AAD10", Length = "0x4")]
            get
            {
                return this._cy;
            }
            [Token(Token = "0x6002A41")]
            [Address(RVA = "0x5692F0", Offset = "0x5686F0", Length = "0x4")]
            set
            {
                this._cy = value;
            }
        }

        /// <summary>
        /// All four fields start at zero, which protobuf-net omits. A fresh instance therefore
        /// serializes to an empty message.
        /// </summary>
        [Token(Token = "0x6002A42")]
        [Address(RVA = "0x367CB0", Offset = "0x3670B0", Length = "0x7")]
        public IdleInfoPB()
        {
        }

        [Token(Token = "0x6002A39")]
        [Address(RVA = "0x5692E0", Offset = "0x5686E0", Length = "0xC")]
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }

    /// <summary>
    /// Move batch keyed by a long. Field 1 is named "mapDataMove" in schemas, while the C# property
    /// is mapDataMoves. protobuf-net writes each dictionary entry as its own nested pair, with key
    /// as field 1 and value as field 2. The number of entries on the wire therefore equals the
    /// dictionary's Count.
    /// </summary>
    [ProtoContract]
    [Token(Token = "0x2000596")]
    public class DataMoveToClientPB : IExtensible
    {
        [Token(Token = "0x4002958")]
        [FieldOffset(Offset = "0x10")]
        private IExtension __pbn__extensionData;

        /// <summary>
        /// The dictionary is created together with the object and the field cannot be reassigned.
        /// protobuf-net adds decoded entries to this same instance. To reuse a message, call Clear
        /// on it, because the property cannot be replaced. Merging into an instance that already
        /// holds entries adds to them rather than starting empty.
        /// </summary>
        [Token(Token = "0x4002959")]
        [FieldOffset(Offset = "0x18")]
        private readonly Dictionary<long, DataMovePB> _mapDataMoves = new Dictionary<long, DataMovePB>();

        /// <summary>
        /// The property is get-only. Callers add, remove or clear entries on the returned
        /// dictionary and never swap it for another.
        /// </summary>
        [Token(Token = "0x17000282")]
        [ProtoMember(1, Name = "mapDataMove")]
        public Dictionary<long, DataMovePB> mapDataMoves
        {
            [Token(Token = "0x6002A44")]
            [Address(RVA = "0x37CED0", Offset = "0x37C2D0", Length = "0x5")]
            get
            {
                return this._mapDataMoves;
            }
        }

        /// <summary>
        /// The field initializer runs before this empty body, so mapDataMoves is non-null on every
        /// instance built here.
        /// </summary>
        [Token(Token = "0x6002A45")]
        [Address(RVA = "0x569B90", Offset = "0x568F90", Length = "0x77")]
        public DataMoveToClientPB()
        {
        }

        [Token(Token = "0x6002A43")]
        [Address(RVA = "0x5692E0", Offset = "0x5686E0", Length = "0xC")]
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }

    /// <summary>
    /// One value of the batch: an ordered list of ToTargetPB steps in field 1, named "data". Each
    /// step is written as its own length-delimited sub-message with tag 0x0A. List order is the
    /// order on the wire and the order after reading.
    /// </summary>
    [ProtoContract]
    [Token(Token = "0x2000597")]
    public class DataMovePB : IExtensible
    {
        [Token(Token = "0x400295A")]
        [FieldOffset(Offset = "0x10")]
        private IExtension __pbn__extensionData;

        /// <summary>
        /// Like the batch dictionary, this list is fixed per instance. Decoding appends to it, and
        /// reuse needs Clear.
        /// </summary>
        [Token(Token = "0x400295B")]
        [FieldOffset(Offset = "0x18")]
        private readonly List<ToTargetPB> _datas = new List<ToTargetPB>();

        [Token(Token = "0x17000283")]
        [ProtoMember(1, Name = "data")]
        public List<ToTargetPB> Datas
        {
            [Token(Token = "0x6002A47")]
            [Address(RVA = "0x37CED0", Offset = "0x37C2D0", Length = "0x5")]
            get
            {
                return this._datas;
            }
        }

        /// <summary>
        /// The list comes from the field initializer, so Datas is non-null on any instance created
        /// by this constructor.
        /// </summary>
        [Token(Token = "0x6002A48")]
        [Address(RVA = "0x569B10", Offset = "0x568F10", Length = "0x77")]
        public DataMovePB()
        {
        }

        [Token(Token = "0x6002A46")]
        [Address(RVA = "0x5692E0", Offset = "0x5686E0", Length = "0xC")]
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }

    /// <summary>
    /// Client message with a player id, a skill id and three target ids of mixed widths: enemyId is
    /// an int, while characterId and deTuId are longs. Fields 1 to 5 carry no Name, so schema names
    /// match the member names. Any id left at 0 is omitted on the wire, so the receiver sees no
    /// difference between 0 and unset.
    /// </summary>
    [ProtoContract]
    [Token(Token = "0x2000598")]
    public class ClienCreateBulletPB : IExtensible
    {
        [Token(Token = "0x400295C")]
        [FieldOffset(Offset = "0x10")]
        private IExtension __pbn__extensionData;

        [Token(Token = "0x400295D")]
        [FieldOffset(Offset = "0x18")]
        private long _playerId;

        [Token(Token = "0x400295E")]
        [FieldOffset(Offset = "0x20")]
        private int _idSkill;

        [Token(Token = "0x400295F")]
        [FieldOffset(Offset = "0x24")]
        private int _enemyId;

        [Token(Token = "0x4002960")]
        [FieldOffset(Offset = "0x28")]
        private long _characterId;

        [Token(Token = "0x4002961")]
        [FieldOffset(Offset = "0x30")]
        private long _deTuId;

        [Token(Token = "0x17000284")]
        [ProtoMember(1)]
        public long playerId
        {
            [Token(Token = "0x6002A4A")]
            [Address(RVA = "0x37CED0", Offset = "0x37C2D0", Length = "0x5")]
            get
            {
                return this._playerId;
            }
            [Token(Token = "0x6002A4B")]
            [Address(RVA = "0x3893E0", Offset = "0x3887E0", Length = "0x5")]
            set
            {
                this._playerId = value;
            }
        }

        /// <summary>
        /// Field 2, tag 0x10. For example, idSkill = 12 encodes as 0x10 0x0C.
        /// </summary>
        [Token(Token = "0x17000285")]
        [ProtoMember(2)]
        public int idSkill
        {
            [Token(Token = "0x6002A4C")]
            [Address(RVA = "0x3CC650", Offset = "0x3CBA50", Length = "0x4")]
            get
            {
                return this._idSkill;
            }
            [Token(Token = "0x6002A4D")]
            [Address(RVA = "0x3CC660", Offset = "0x3CBA60", Length = "0x4")]
            set
            {
                this._idSkill = value;
            }
        }

        /// <summary>
        /// Being an int, enemyId cannot hold values beyond int.MaxValue, unlike the two long ids
        /// beside it.
        /// </summary>
        [Token(Token = "0x17000286")]
        [ProtoMember(3)]
        public int enemyId
        {
            [Token(Token = "0x6002A4E")]
            [Address(RVA = "0x4AB9F0", Offset = "0x4AADF0", Length = "0x4")]
            get
            {
                return this._enemyId;
            }
            [Token(Token = "0x6002A4F")]
            [Address(RVA = "0x569490", Offset = "0x568890", Length = "0x4")]
            set
            {
                this._enemyId = value;
            }
        }

        /// <summary>
        /// Field 4, tag 0x20. A long varint takes up to ten bytes, so small positive ids stay
        /// short.
        /// </summary>
        [Token(Token = "0x17000287")]
        [ProtoMember(4)]
        public long characterId
        {
            [Token(Token = "0x6002A50")]
            [Address(RVA = "0x569440", Offset = "0x568840", Length = "0x5")]
            get
            {
                return this._characterId;
            }
            [Token(Token = "0x6002A51")]
            [Address(RVA = "0x569480", Offset = "0x568880", Length = "0x5")]
            set
            {
                this._characterId = value;
            }
        }

        [Token(Token = "0x17000288")]
        [ProtoMember(5)]
        public long deTuId
        {
            [Token(Token = "0x6002A52")]
            [Address(RVA = "0x410CA0", Offset = "0x4100A0", Length = "0x5")]
            get
            {
                return this._deTuId;
            }
            [Token(Token = "0x6002A53")]
            [Address(RVA = "0x5697A0", Offset = "0x568BA0", Length = "0x5")]
            set
            {
                this._deTuId = value;
            }
        }

        [Token(Token = "0x6002A54")]
        [Address(RVA = "0x367CB0", Offset = "0x3670B0", Length = "0x7")]
        public ClienCreateBulletPB()
        {
        }

        [Token(Token = "0x6002A49")]
        [Address(RVA = "0x5692E0", Offset = "0x5686E0", Length = "0xC")]
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }

    /// <summary>
    /// Attack message with a skill id, a main target id and three target arrays in fields 3 to 5.
    /// The arrays use packed encoding: all values of one array share a single tag and length prefix
    /// instead of one tag per element.
    /// </summary>
    [ProtoContract]
    [Token(Token = "0x2000599")]
    public class ClienSendAttackPB : IExtensible
    {
        [Token(Token = "0x4002962")]
        [FieldOffset(Offset = "0x10")]
        private IExtension __pbn__extensionData;

        [Token(Token = "0x4002963")]
        [FieldOffset(Offset = "0x18")]
        private int _idSkill;

        [Token(Token = "0x4002964")]
        [FieldOffset(Offset = "0x20")]
        private long _targetMainId;

        /// <summary>
        /// This array and the two after it have no initializer and stay null until assigned. After
        /// decoding a message without field 3, listEnemies is still null, so readers must check for
        /// null before iterating.
        /// </summary>
        [Token(Token = "0x4002965")]
        [FieldOffset(Offset = "0x28")]
        private int[] _listEnemies;

        [Token(Token = "0x4002966")]
        [FieldOffset(Offset = "0x30")]
        private long[] _listCharacters;

        [Token(Token = "0x4002967")]
        [FieldOffset(Offset = "0x38")]
        private long[] _listDeTus;

        [Token(Token = "0x17000289")]
        [ProtoMember(1)]
        public int idSkill
        {
            [Token(Token = "0x6002A56")]
            [Address(RVA = "0x569450", Offset = "0x568850", Length = "0x4")]
            get
            {
                return this._idSkill;
            }
            [Token(Token = "0x6002A57")]
            [Address(RVA = "0x569470", Offset = "0x568870", Length = "0x4")]
            set
            {
                this._idSkill = value;
            }
        }

        /// <summary>
        /// Field 2, tag 0x10, a long varint. A targetMainId of 0 is omitted like every other zero
        /// scalar here.
        /// </summary>
        [Token(Token = "0x1700028A")]
        [ProtoMember(2)]
        public long targetMainId
        {
            [Token(Token = "0x6002A58")]
            [Address(RVA = "0x38F090", Offset = "0x38E490", Length = "0x5")]
            get
            {
                return this._targetMainId;
            }
            [Token(Token = "0x6002A59")]
            [Address(RVA = "0x569A90", Offset = "0x568E90", Length = "0x5")]
            set
            {
                this._targetMainId = value;
            }
        }

        /// <summary>
        /// Field 3, named "listEnemy" in schemas. As a worked case, {3, 7} packs to 0x1A 0x02 0x03
        /// 0x07: the tag is (3 &lt;&lt; 3) with wire type 2, then the byte length, then each
        /// varint. That is four bytes, where unpacked encoding needs 0x18 0x03 0x18 0x07 plus one
        /// tag per extra element.
        /// </summary>
        [Token(Token = "0x1700028B")]
        [ProtoMember(3, Name = "listEnemy", IsPacked = true)]
        public int[] listEnemies
        {
            [Token(Token = "0x6002A5A")]
            [Address(RVA = "0x569440", Offset = "0x568840", Length = "0x5")]
            get
            {
                return this._listEnemies;
            }
            // The setter stores the caller's array reference as is. Later changes to that array
            // through the caller's reference show up in the message.
            [Token(Token = "0x6002A5B")]
            [Address(RVA = "0x569900", Offset = "0x568D00", Length = "0xD")]
            set
            {
                this._listEnemies = value;
            }
        }

        /// <summary>
        /// Field 4, named "listCharacter", with packed tag 0x22. For example, {300} encodes as 0x22
        /// 0x02 0xAC 0x02, with 2 as the byte length of the one varint.
        /// </summary>
        [Token(Token = "0x1700028C")]
        [ProtoMember(4, Name = "listCharacter", IsPacked = true)]
        public long[] listCharacters
        {
            [Token(Token = "0x6002A5C")]
            [Address(RVA = "0x410CA0", Offset = "0x4100A0", Length = "0x5")]
            get
            {
                return this._listCharacters;
            }
            [Token(Token = "0x6002A5D")]
            [Address(RVA = "0x3B18E0", Offset = "0x3B0CE0", Length = "0xD")]
            set
            {
                this._listCharacters = value;
            }
        }

        /// <summary>
        /// Field 5, named "listDeTu", with packed tag 0x2A and the same length-prefixed layout as
        /// the two arrays above.
        /// </summary>
        [Token(Token = "0x1700028D")]
        [ProtoMember(5, Name = "listDeTu", IsPacked = true)]
        public long[] listDeTus
        {
            [Token(Token = "0x6002A5E")]
            [Address(RVA = "0x473E00", Offset = "0x473200", Length = "0x5")]
            get
            {
                return this._listDeTus;
            }
            [Token(Token = "0x6002A5F")]
            [Address(RVA = "0x473E10", Offset = "0x473210", Length = "0xD")]
            set
            {
                this._listDeTus = value;
            }
        }

        /// <summary>
        /// The constructor body is empty, so idSkill and targetMainId start at 0 and all three
        /// arrays start null. It does not create empty arrays.
        /// </summary>
        [Token(Token = "0x6002A60")]
        [Address(RVA = "0x367CB0", Offset = "0x3670B0", Length = "0x7")]
        public ClienSendAttackPB()
        {
        }

        [Token(Token = "0x6002A55")]
        [Address(RVA = "0x5692E0", Offset = "0x5686E0", Length = "0xC")]
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }

    /// <summary>
    /// One movement step, kept in DataMovePB.Datas: cx, cy, time and type in fields 1 to 4. Their
    /// tag bytes are 0x08, 0x10, 0x18 and 0x20. Each field whose value is 0 is left out of the
    /// step's sub-message.
    /// </summary>
    [ProtoContract]
    [Token(Token = "0x200059A")]
    public class ToTargetPB : IExtensible
    {
        [Token(Token = "0x4002968")]
        [FieldOffset(Offset = "0x10")]
        private IExtension __pbn__extensionData;

        [Token(Token = "0x4002969")]
        [FieldOffset(Offset = "0x18")]
        private int _cx;

        [Token(Token = "0x400296A")]
        [FieldOffset(Offset = "0x1C")]
        private int _cy;

        [Token(Token = "0x400296B")]
        [FieldOffset(Offset = "0x20")]
        private long _time;

        [Token(Token = "0x400296C")]
        [FieldOffset(Offset = "0x28")]
        private int _type;

        /// <summary>
        /// This layout has the same names as IdleInfoPB's Cx, but different field numbers (1 here,
        /// 3 there). The two types are therefore not wire-compatible.
        /// </summary>
        [Token(Token = "0x1700028E")]
        [ProtoMember(1, Name = "cx")]
        public int Cx
        {
            [Token(Token = "0x6002A62")]
            [Address(RVA = "0x569450", Offset = "0x568850", Length = "0x4")]
            get
            {
                return this._cx;
            }
            [Token(Token = "0x6002A63")]
            [Address(RVA = "0x569470", Offset = "0x568870", Length = "0x4")]
            set
            {
                this._cx = value;
            }
        }

        [Token(Token = "0x1700028F")]
        [ProtoMember(2, Name = "cy")]
        public int Cy
        {
            [Token(Token = "0x6002A64")]
            [Address(RVA = "0x569460", Offset = "0x568860", Length = "0x4")]
            get
            {
                return this._cy;
            }
            [Token(Token = "0x6002A65")]
            [Address(RVA = "0x5694A0", Offset = "0x5688A0", Length = "0x4")]
            set
            {
                this._cy = value;
            }
        }

        /// <summary>
        /// A long varint needs one byte per seven bits. For example, a Time near 2^40 needs 41 bits
        /// and so takes six bytes after the tag.
        /// </summary>
        [Token(Token = "0x17000290")]
        [ProtoMember(3, Name = "time")]
        public long Time
        {
            [Token(Token = "0x6002A66")]
            [Address(RVA = "0x38F090", Offset = "0x38E490", Length = "0x5")]
            get
            {
                return this._time;
            }
            [Token(Token = "0x6002A67")]
            [Address(RVA = "0x569A90", Offset = "0x568E90", Length = "0x5")]
            set
            {
                this._time = value;
            }
        }

        /// <summary>
        /// An int varint. A Type of 0 is not written and reads back as 0, the same as an unset
        /// value.
        /// </summary>
        [Token(Token = "0x17000291")]
        [ProtoMember(4, Name = "type")]
        public int Type
        {
            [Token(Token = "0x6002A68")]
            [Address(RVA = "0x4AB910", Offset = "0x4AAD10", Length = "0x4")]
            get
            {
                return this._type;
            }
            [Token(Token = "0x6002A69")]
            [Address(RVA = "0x5692F0", Offset = "0x5686F0", Length = "0x4")]
            set
            {
                this._type = value;
            }
        }

        [Token(Token = "0x6002A6A")]
        [Address(RVA = "0x367CB0", Offset = "0x3670B0", Length = "0x7")]
        public ToTargetPB()
        {
        }

        [Token(Token = "0x6002A61")]
        [Address(RVA = "0x5692E0", Offset = "0x5686E0", Length = "0xC")]
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }

    /// <summary>
    /// Wraps a single Dictionary&lt;long, int&gt; in field 1, named "map", so the map can travel as
    /// its own message. Each entry is a nested pair. For example, key 5 with value 9 becomes 0x0A
    /// 0x04 0x08 0x05 0x10 0x09: outer tag, entry length, key field, value field.
    /// </summary>
    [ProtoContract]
    [Token(Token = "0x200059B")]
    public class MapLongIntPB : IExtensible
    {
        [Token(Token = "0x400296D")]
        [FieldOffset(Offset = "0x10")]
        private IExtension __pbn__extensionData;

        /// <summary>
        /// The dictionary is fixed per instance. Decoding adds entries to it, and reuse requires
        /// Clear.
        /// </summary>
        [Token(Token = "0x400296E")]
        [FieldOffset(Offset = "0x18")]
        private readonly Dictionary<long, int> _maps = new Dictionary<long, int>();

        [Token(Token = "0x17000292")]
        [ProtoMember(1, Name = "map")]
        public Dictionary<long, int> Maps
        {
            [Token(Token = "0x6002A6C")]
            [Address(RVA = "0x37CED0", Offset = "0x37C2D0", Length = "0x5")]
            get
            {
                return this._maps;
            }
        }

        /// <summary>
        /// The field initializer provides the dictionary, so Maps is non-null after this
        /// constructor.
        /// </summary>
        [Token(Token = "0x6002A6D")]
        [Address(RVA = "0x56C1C0", Offset = "0x56B5C0", Length = "0x77")]
        public MapLongIntPB()
        {
        }

        [Token(Token = "0x6002A6B")]
        [Address(RVA = "0x5692E0", Offset = "0x5686E0", Length = "0xC")]
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }

    /// <summary>
    /// The same single-map wrapper with key and value types swapped to int keys and long values.
    /// The entry layout is unchanged: key as field 1, value as field 2 inside each pair.
    /// </summary>
    [ProtoContract]
    [Token(Token = "0x200059C")]
    public class MapIntLongPB : IExtensible
    {
        [Token(Token = "0x400296F")]
        [FieldOffset(Offset = "0x10")]
        private IExtension __pbn__extensionData;

        [Token(Token = "0x4002970")]
        [FieldOffset(Offset = "0x18")]
        private readonly Dictionary<int, long> _maps = new Dictionary<int, long>();

        [Token(Token = "0x17000293")]
        [ProtoMember(1, Name = "map")]
        public Dictionary<int, long> Maps
        {
            [Token(Token = "0x6002A6F")]
            [Address(RVA = "0x37CED0", Offset = "0x37C2D0", Length = "0x5")]
            get
            {
                return this._maps;
            }
        }

        /// <summary>
        /// Maps is non-null after construction because the field initializer creates it.
        /// </summary>
        [Token(Token = "0x6002A70")]
        [Address(RVA = "0x56C140", Offset = "0x56B540", Length = "0x77")]
        public MapIntLongPB()
        {
        }

        [Token(Token = "0x6002A6E")]
        [Address(RVA = "0x5692E0", Offset = "0x5686E0", Length = "0xC")]
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }

    /// <summary>
    /// The same wrapper with int keys and int values. It shares field number 1 and the name "map"
    /// with the other two wrappers. Bytes written by one wrapper can therefore be parsed by another
    /// wrapper whose key and value types fit.
    /// </summary>
    [ProtoContract]
    [Token(Token = "0x200059D")]
    public class MapIntIntPB : IExtensible
    {
        [Token(Token = "0x4002971")]
        [FieldOffset(Offset = "0x10")]
        private IExtension __pbn__extensionData;

        [Token(Token = "0x4002972")]
        [FieldOffset(Offset = "0x18")]
        private readonly Dictionary<int, int> _maps = new Dictionary<int, int>();

        [Token(Token = "0x17000294")]
        [ProtoMember(1, Name = "map")]
        public Dictionary<int, int> Maps
        {
            [Token(Token = "0x6002A72")]
            [Address(RVA = "0x37CED0", Offset = "0x37C2D0", Length = "0x5")]
            get
            {
                return this._maps;
            }
        }

        /// <summary>
        /// The dictionary comes from the field initializer, so this empty constructor leaves Maps
        /// ready for use.
        /// </summary>
        [Token(Token = "0x6002A73")]
        [Address(RVA = "0x56C0C0", Offset = "0x56B4C0", Length = "0x77")]
        public MapIntIntPB()
        {
        }

        [Token(Token = "0x6002A71")]
        [Address(RVA = "0x5692E0", Offset = "0x5686E0", Length = "0xC")]
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
