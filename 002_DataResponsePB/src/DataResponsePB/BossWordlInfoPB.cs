/*
 * Defines a protobuf-net message with five wire fields: an int id, two optional strings, a bool
 * flag and a long value. Members 3 and 4 set Name, so schema tools see lowercase names while the
 * C# properties stay capitalised. The binary encoding itself matches on the numbers only.
 */
using System.ComponentModel;
using ProtoBuf;

namespace DataResponsePB
{
    [ProtoContract()]
    public class BossWordlInfoPB : IExtensible
    {
        [ProtoMember(1)]
        public int bossId
        {
            get
            {
                return this._bossId;
            }
            set
            {
                this._bossId = value;
            }
        }

        /// <summary>
        /// DefaultValue(null) marks null as the unset value: a null string is not written, and a
        /// message without field 2 leaves this property null after reading.
        /// </summary>
        [ProtoMember(2)]
        [DefaultValue(null)]
        public string lastKill
        {
            get
            {
                return this._lastKill;
            }
            set
            {
                this._lastKill = value;
            }
        }

        [ProtoMember(3, Name = "des")]
        [DefaultValue(null)]
        public string Des
        {
            get
            {
                return this._des;
            }
            set
            {
                this._des = value;
            }
        }

        /// <summary>
        /// protobuf-net treats false as the implicit default and leaves it out when writing, so an
        /// absent field and an explicit false both read back as false.
        /// </summary>
        [ProtoMember(4, Name = "active")]
        public bool Active
        {
            get
            {
                return this._active;
            }
            set
            {
                this._active = value;
            }
        }

        /// <summary>
        /// This value is carried as a 64-bit varint, and zero is left out when writing, like the
        /// other numeric defaults.
        /// </summary>
        [ProtoMember(5)]
        public long timeRenew
        {
            get
            {
                return this._timeRenew;
            }
            set
            {
                this._timeRenew = value;
            }
        }

        public BossWordlInfoPB()
        {
        }

        /// <summary>
        /// Gives protobuf-net the slot for unknown fields. When createIfMissing is true, the store
        /// is allocated on first use, so fields not declared here survive a read-then-write round
        /// trip.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        private IExtension __pbn__extensionData;

        private int _bossId;

        private string _lastKill;

        private string _des;

        private bool _active;

        private long _timeRenew;
    
        // Not carried by this version's messages: stays at its default.
        public global::System.Collections.Generic.List<global::BossButtonInfo> lstItemBossRandom { get; set; } = new global::System.Collections.Generic.List<global::BossButtonInfo>();

        // Not carried by this version's messages: stays at its default.
        public global::System.Collections.Generic.List<global::BossButtonInfo> lsBonus { get; set; } = new global::System.Collections.Generic.List<global::BossButtonInfo>();

        // Not carried by this version's messages: stays at its default.
        public global::System.Collections.Generic.List<global::BossButtonInfo> lstItemRarely { get; set; } = new global::System.Collections.Generic.List<global::BossButtonInfo>();

        // Not carried by this version's messages: stays at its default.
        public string spoiler003 { get; set; }

        // Not carried by this version's messages: stays at its default.
        public string spoiler011 { get; set; }
}
}
