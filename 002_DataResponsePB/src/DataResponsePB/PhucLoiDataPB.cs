namespace DataResponsePB
{
    /// <summary>
    /// Welfare rewards: three separate received-gift lists, a VIP unlock flag and online time; each
    /// list may be null when nothing was received in that tier.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute()]
    public class PhucLoiDataPB : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;

        private int[] _listGiftReceiveds;

        private int[] _listGiftReceivedVip1s;

        private int[] _listGiftReceivedVip2s;

        /// <summary>
        /// False is the default and is not written, so an absent field reads as locked.
        /// </summary>
        private bool _unlockVip;

        private long _timeOnline;

        [global::ProtoBuf.ProtoMemberAttribute(1, Name = "listGiftReceived", IsPacked = true)]
        public int[] listGiftReceiveds
        {
            get => _listGiftReceiveds;
            set => _listGiftReceiveds = value;
        }

        /// <summary>
        /// Each VIP tier keeps its own field number; moving a value to a different list would
        /// change which tier the server sees as claimed.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, Name = "listGiftReceivedVip1", IsPacked = true)]
        public int[] listGiftReceivedVip1s
        {
            get => _listGiftReceivedVip1s;
            set => _listGiftReceivedVip1s = value;
        }

        [global::ProtoBuf.ProtoMemberAttribute(3, Name = "listGiftReceivedVip2", IsPacked = true)]
        public int[] listGiftReceivedVip2s
        {
            get => _listGiftReceivedVip2s;
            set => _listGiftReceivedVip2s = value;
        }

        [global::ProtoBuf.ProtoMemberAttribute(4)]
        public bool unlockVip
        {
            get => _unlockVip;
            set => _unlockVip = value;
        }

        [global::ProtoBuf.ProtoMemberAttribute(5)]
        public long timeOnline
        {
            get => _timeOnline;
            set => _timeOnline = value;
        }

        public PhucLoiDataPB()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        /// <summary>
        /// How many times each level pack (by pack id) was bought.
        /// </summary>
        public global::System.Collections.Generic.Dictionary<int, int> BuyLvpacksCounting { get; set; } // Not carried by this version's messages: stays at its default.
        // Not carried by this version's messages: stays at its default.
        public global::System.Collections.Generic.List<MilestonesPhucLoiPB> milestones { get; set; } = new global::System.Collections.Generic.List<MilestonesPhucLoiPB>();
        // Not carried by this version's messages: stays at its default.
        public object devicesPB { get; set; }
        // Not carried by this version's messages: stays at its default.
        public long cooldown { get; set; }
        // Not carried by this version's messages: stays at its default.
        public long newbieFreeCoolDown { get; set; }
        // Not carried by this version's messages: stays at its default.
        public string NapLevel { get; set; }
        // Not carried by this version's messages: stays at its default.
        public string NapLevelInfo { get; set; }
    }
}
