/*
 * Protocol Buffers message contracts for protobuf-net: a battle pass state, a guild area update,
 * ranking rows and the leaderboard that lists them, single chat messages and a list of system chat
 * lines. Only properties marked with ProtoMember are read or written. The number in each attribute
 * is the wire tag, so declaration order has no effect, and renumbering breaks compatibility with
 * the other side. Each class keeps an extension store so that fields it does not know are kept
 * rather than dropped.
 */
namespace DataResponsePB
{
    /// <summary>
    /// With protobuf-net's implicit zero defaults, false and 0 are left off the wire, so on the
    /// receiving side an absent field and a false or 0 value cannot be told apart.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class BattlePassPB : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(2)]
        public bool unlockVip { get; set; }
        [global::ProtoBuf.ProtoMember(1)]
        public int dayReceived { get; set; }
        [global::ProtoBuf.ProtoMember(3, Name = @"received")]
        public bool Received { get; set; }

        /// <summary>
        /// Starts null; Extensible.GetExtensionObject creates the store only when asked with
        /// createIfMissing true, so messages without unknown fields carry no extra object.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        /// <summary>
        /// Explicit interface implementation: protobuf-net reaches it through IExtensible, and it
        /// is not callable through a plain class reference.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract()]
    public class UpdateGuildDaoKhoBau : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(3)]
        public int flagId { get; set; }
        [global::ProtoBuf.ProtoMember(2)]
        public int guildId { get; set; }
        [global::ProtoBuf.ProtoMember(1)]
        public int areaId { get; set; }
        /// <summary>
        /// The initializer gives a new object an empty string rather than null, and it stays empty
        /// when a received message omits field 4.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4), global::System.ComponentModel.DefaultValue(null)]
        public string guildName { get; set; } = "";

        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    /// <summary>
    /// Name = on several members sets the field name used in the proto schema, for example "rank"
    /// for Rank, without changing the tag, so renaming the C# property alone leaves the wire format
    /// intact.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class RankPB : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(7)]
        public long subValue { get; set; }
        [global::ProtoBuf.ProtoMember(6, Name = @"value")]
        public long Value { get; set; }
        [global::ProtoBuf.ProtoMember(2)]
        public long playerId { get; set; }
        [global::ProtoBuf.ProtoMember(8)]
        public long idShow { get; set; }
        [global::ProtoBuf.ProtoMember(5), global::System.ComponentModel.DefaultValue(null)]
        public string subName { get; set; } = "";
        [global::ProtoBuf.ProtoMember(1, Name = @"rank")]
        public int Rank { get; set; }
        [global::ProtoBuf.ProtoMember(3, Name = @"avatar")]
        public int Avatar { get; set; }
        [global::ProtoBuf.ProtoMember(4, Name = @"name"), global::System.ComponentModel.DefaultValue(null)]
        public string Name { get; set; } = "";

        // Not carried by this version's messages: stays at its default.
        public string FoodID { get; set; }
        // Not carried by this version's messages: stays at its default.
        public int level { get; set; }

        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        public GuildInfoPBResponse guild { get; set; } // Not carried by this version's messages: stays at its default.
        // Not carried by this version's messages: stays at its default.
        public int[] co { get; set; }
        // Not carried by this version's messages: stays at its default.
        public int he { get; set; }
        // Not carried by this version's messages: stays at its default.
        public int Star { get; set; }
    }

    [global::ProtoBuf.ProtoContract()]
    public class LeaderBoardPB : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Get-only and created with the object, so it is never null; protobuf-net appends each
        /// decoded RankPB to this instance in the order the entries arrive.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"listRank")]
        public global::System.Collections.Generic.List<DataResponsePB.RankPB> listRanks { get; } = new global::System.Collections.Generic.List<DataResponsePB.RankPB>();

        [global::ProtoBuf.ProtoMember(2)]
        public long timeCalRank { get; set; }
        [global::ProtoBuf.ProtoMember(3)]
        public int typeRank { get; set; }

        // Not carried by this version's messages: stays at its default.
        public string InternalKey { get; set; }

        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        // Not carried by this version's messages: stays at its default.
    }

    [global::ProtoBuf.ProtoContract()]
    public class ChatPB : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1)]
        public long playerId { get; set; }
        /// <summary>
        /// nameChat and Content start as empty strings, so code reading an entry whose sender left
        /// them out gets an empty string and not null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2), global::System.ComponentModel.DefaultValue(null)]
        public string nameChat { get; set; } = "";
        [global::ProtoBuf.ProtoMember(3, Name = @"type")]
        public int Type { get; set; }
        [global::ProtoBuf.ProtoMember(4, Name = @"content"), global::System.ComponentModel.DefaultValue(null)]
        public string Content { get; set; } = "";
        [global::ProtoBuf.ProtoMember(5)]
        public long targetId { get; set; }
        [global::ProtoBuf.ProtoMember(6)]
        public int characterId { get; set; }

        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// The sender's level and avatar id (GlobalValue.ListAvatarInfoCfg key).
        /// </summary>
        public int level { get; set; } // Not carried by this version's messages: stays at its default.
        public int Avatar { get; set; } // Not carried by this version's messages: stays at its default.
    }

    [global::ProtoBuf.ProtoContract()]
    public class ListChatHeThongPB : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A repeated string field with tag 1; each line is added to the same always-present list,
        /// so a message with no lines yields an empty list rather than null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"listChat")]
        public global::System.Collections.Generic.List<string> listChats { get; } = new global::System.Collections.Generic.List<string>();

        [global::ProtoBuf.ProtoMember(2)]
        public bool newChat { get; set; }

        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }
}
