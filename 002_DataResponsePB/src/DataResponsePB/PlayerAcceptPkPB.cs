/*
 * Carries a yes/no answer plus two long player ids as a protobuf-net message.
 */
using ProtoBuf;

namespace DataResponsePB
{
    [ProtoContract]
    public class PlayerAcceptPkPB : IExtensible
    {
        private IExtension __pbn__extensionData;

        /// <summary>
        /// False is the default and is not written, so an absent field also reads as false.
        /// </summary>
        [ProtoMember(1, Name = "accept", IsRequired = false, DataFormat = DataFormat.Default)]
        public bool Accept
        {
            get;
            set;
        }

        /// <summary>
        /// TwosComplement is a plain varint: a negative id costs ten bytes, while a small positive
        /// id needs only one or two.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "player1", DataFormat = DataFormat.TwosComplement)]
        public long Player1
        {
            get;
            set;
        }

        [ProtoMember(3, IsRequired = false, Name = "player2", DataFormat = DataFormat.TwosComplement)]
        public long Player2
        {
            get;
            set;
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }
    }
}
