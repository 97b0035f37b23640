/*
 * Describes a dropped item as three int fields under tags 1 to 3, each written as a plain varint.
 * Incoming fields the contract does not know are kept in the extension store.
 */
using ProtoBuf;

namespace DataResponsePB
{
    [ProtoContract]
    public class DropItemPB : IExtensible
    {
        private IExtension __pbn__extensionData;

        /// <summary>
        /// A zero is not written, so the receiver cannot tell 0 from a missing field.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "idEnemy", DataFormat = DataFormat.TwosComplement)]
        public int idEnemy
        {
            get;
            set;
        }

        [ProtoMember(2, IsRequired = false, Name = "cx", DataFormat = DataFormat.TwosComplement)]
        public int Cx
        {
            get;
            set;
        }

        [ProtoMember(3, IsRequired = false, Name = "cy", DataFormat = DataFormat.TwosComplement)]
        public int Cy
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
