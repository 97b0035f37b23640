/*
 * Holds three long values as a protobuf-net message on fields 1, 2 and 3; each property is a plain
 * get and set with no checks.
 */
namespace DataResponsePB
{
    [global::ProtoBuf.ProtoContractAttribute()]
    public class TimeItemShopPB : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;

        private long _timeDuiGaCaoCap;

        private long _timeCocaCaoCap;

        private long _timeGiapBariCaoCap;

        /// <summary>
        /// With no Name given, the schema name is the property name; only tag 1 decides where this
        /// value goes on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1)]
        public long timeDuiGaCaoCap
        {
            get => _timeDuiGaCaoCap;
            set => _timeDuiGaCaoCap = value;
        }

        [global::ProtoBuf.ProtoMemberAttribute(2)]
        public long timeCocaCaoCap
        {
            get => _timeCocaCaoCap;
            set => _timeCocaCaoCap = value;
        }

        [global::ProtoBuf.ProtoMemberAttribute(3)]
        public long timeGiapBariCaoCap
        {
            get => _timeGiapBariCaoCap;
            set => _timeGiapBariCaoCap = value;
        }

        public TimeItemShopPB()
        {
        }

        /// <summary>
        /// Keeps undeclared fields so they survive a decode and re-encode.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }
    }
}
