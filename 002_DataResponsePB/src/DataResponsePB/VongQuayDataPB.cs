namespace DataResponsePB
{
    /// <summary>
    /// Lucky-wheel progress; the received-gift array is null rather than empty when no gifts are
    /// present.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute()]
    public class VongQuayDataPB : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;

        private long _number;

        private int[] _listGiftReceiveds;

        private int _subData;

        [global::ProtoBuf.ProtoMemberAttribute(1, Name = "number")]
        public long Number
        {
            get => _number;
            set => _number = value;
        }

        /// <summary>
        /// Replaced as a whole on assignment, so callers adding an entry must build a new array.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, Name = "listGiftReceived", IsPacked = true)]
        public int[] listGiftReceiveds
        {
            get => _listGiftReceiveds;
            set => _listGiftReceiveds = value;
        }

        [global::ProtoBuf.ProtoMemberAttribute(3)]
        public int subData
        {
            get => _subData;
            set => _subData = value;
        }

        public VongQuayDataPB()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        // Not carried by this version's messages: stays at its default.
        public global::System.Collections.Generic.List<VongQuayConfigPB> ItmConfig { get; set; } = new global::System.Collections.Generic.List<VongQuayConfigPB>();
        // Not carried by this version's messages: stays at its default.
        public global::System.Collections.Generic.List<VongQuayItemPB> Items { get; set; } = new global::System.Collections.Generic.List<VongQuayItemPB>();
    }

    /// <summary>
    /// A wheel's roll setting: its ticket id and its parameters ("key:value|..."); not on the wire.
    /// </summary>
    public class VongQuayConfigPB
    {
        public int Id { get; set; }
        public string Param { get; set; }
    }

    /// <summary>
    /// A wheel of the event: its id, name, reward kind and its gifts as JSON; not on the wire.
    /// </summary>
    public class VongQuayItemPB
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string TypeItemReward { get; set; }
        public string SubItmsJson { get; set; }
    }
}
