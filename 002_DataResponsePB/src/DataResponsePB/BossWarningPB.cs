/*
 * Carries a boss warning as a protobuf-net message: a warning type, a map id and the warned
 * positions, on wire fields 1 to 3.
 */
using System.Collections.Generic;

namespace DataResponsePB
{
    [global::ProtoBuf.ProtoContractAttribute()]
    public class BossWarningPB : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;

        private int _typeWarning;

        /// <summary>
        /// Never null and never replaced: the serializer adds each decoded position to this list,
        /// so a message without field 2 leaves it empty.
        /// </summary>
        private readonly List<PositionPB> _listPositions = new List<PositionPB>();

        private int _idInMap;

        [global::ProtoBuf.ProtoMemberAttribute(1)]
        public int typeWarning
        {
            get => _typeWarning;
            set => _typeWarning = value;
        }

        [global::ProtoBuf.ProtoMemberAttribute(2, Name = "listPosition")]
        public List<PositionPB> listPositions
        {
            get => _listPositions;
        }

        [global::ProtoBuf.ProtoMemberAttribute(3)]
        public int idInMap
        {
            get => _idInMap;
            set => _idInMap = value;
        }

        public BossWarningPB()
        {
        }

        /// <summary>
        /// Keeps fields the contract does not declare, creating the store only when asked.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }
    }
}
