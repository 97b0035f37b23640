using System.Collections.Generic;

namespace DataResponsePB
{
    /// <summary>
    /// Field numbers, not property names, identify members on the wire, so renaming a property is
    /// safe but renumbering breaks data already saved by the server.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute()]
    public class GalleryPB : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Holds fields with unknown numbers so they survive a read and rewrite instead of being
        /// dropped.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;

        private int _level;

        private int _start;

        /// <summary>
        /// Stays null when the message carries no entries, so readers must check for null before
        /// iterating.
        /// </summary>
        private long[] _listNgocKhams;

        /// <summary>
        /// Get-only and created here, so protobuf-net fills this instance in place; it is never
        /// null, and an absent field leaves it empty.
        /// </summary>
        private readonly Dictionary<long, long> _mapSkins = new Dictionary<long, long>();

        private readonly Dictionary<int, int> _mapBuffs = new Dictionary<int, int>();

        private readonly Dictionary<int, int> _propsNgocKhams = new Dictionary<int, int>();

        private int _typeGallery;

        private long[] _listWornEquipIds;

        [global::ProtoBuf.ProtoMemberAttribute(1, Name = "level")]
        public int Level
        {
            get => _level;
            set => _level = value;
        }

        [global::ProtoBuf.ProtoMemberAttribute(2, Name = "start")]
        public int Start
        {
            get => _start;
            set => _start = value;
        }

        /// <summary>
        /// Packed encoding writes all values in one length-prefixed block; protobuf-net also
        /// accepts unpacked input for the same field when reading.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, Name = "listNgocKham", IsPacked = true)]
        public long[] listNgocKhams
        {
            get => _listNgocKhams;
            set => _listNgocKhams = value;
        }

        /// <summary>
        /// A duplicate key in incoming data overwrites the earlier entry rather than failing.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, Name = "mapSkin")]
        public Dictionary<long, long> mapSkins
        {
            get => _mapSkins;
        }

        [global::ProtoBuf.ProtoMemberAttribute(5, Name = "mapBuff")]
        public Dictionary<int, int> mapBuffs
        {
            get => _mapBuffs;
        }

        [global::ProtoBuf.ProtoMemberAttribute(6, Name = "propsNgocKham")]
        public Dictionary<int, int> propsNgocKhams
        {
            get => _propsNgocKhams;
        }

        [global::ProtoBuf.ProtoMemberAttribute(7)]
        public int typeGallery
        {
            get => _typeGallery;
            set => _typeGallery = value;
        }

        [global::ProtoBuf.ProtoMemberAttribute(8, IsPacked = true)]
        public long[] listWornEquipIds
        {
            get => _listWornEquipIds;
            set => _listWornEquipIds = value;
        }

        public GalleryPB()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        // Not carried by this version's messages: stays at its default.
        public int idKhoiSinh { get; set; }
        // Not carried by this version's messages: stays at its default.
        public int idGroup3 { get; set; }
        // Not carried by this version's messages: stays at its default.
        public int idGroup4 { get; set; }
        // Not carried by this version's messages: stays at its default.
        public int champion { get; set; }
        // Not carried by this version's messages: stays at its default.
        public int elite { get; set; }
        // Not carried by this version's messages: stays at its default.
        public int idDaiSyvaza { get; set; }
        // Not carried by this version's messages: stays at its default.
        public global::System.Collections.Generic.List<int> lstSkill { get; set; }
        // Not carried by this version's messages: stays at its default.
        public int starVoCuc { get; set; }
        // Not carried by this version's messages: stays at its default (empty).
        public global::System.Collections.Generic.List<EquipGroupPB> arrGroup { get; } = new global::System.Collections.Generic.List<EquipGroupPB>();
        // Not carried by this version's messages: stays at its default.
        public int Id { get; set; }
        // Not carried by this version's messages: stays at its default.
        public GalleryPlusPB GalleryPlus { get; set; } = new GalleryPlusPB();
    }

    /// <summary>
    /// One gallery group (typeGroup) and the equipment shown in it, as MyInventory's gallery sync
    /// reads it. Not carried by this version's messages.
    /// </summary>
    public class EquipGroupPB
    {
        public int typeGroup { get; set; }

        public EquipGroupItemPB[] lstEquip { get; set; } = new EquipGroupItemPB[0];
    }

    /// <summary>An equipment entry of a gallery group: its sub-type and item info id.</summary>
    public class EquipGroupItemPB
    {
        public int subType { get; set; }

        public int idInfo { get; set; }
    
    }

    // Not carried by this version's messages: stays at its default.
    public class GalleryPlusPB
    {
        public int Level { get; set; }
        public int Success { get; set; }
    }
}
