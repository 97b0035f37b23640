/*
 * Sends a state change for one item as four varints under tags 1 to 4: an int Type, a long item
 * id, an int State and an int Number.
 */
using ProtoBuf;

namespace DataResponsePB
{
    [ProtoContract]
    public class PlayerSetStateItemPB : IExtensible
    {
        private IExtension __pbn__extensionData;

        [ProtoMember(1, Name = "type", IsRequired = false, DataFormat = DataFormat.TwosComplement)]
        public int Type
        {
            get;
            set;
        }

        [ProtoMember(2, IsRequired = false, Name = "idItem", DataFormat = DataFormat.TwosComplement)]
        public long idItem
        {
            get;
            set;
        }

        [ProtoMember(3, Name = "state", IsRequired = false, DataFormat = DataFormat.TwosComplement)]
        public int State
        {
            get;
            set;
        }

        [ProtoMember(4, Name = "number", IsRequired = false, DataFormat = DataFormat.TwosComplement)]
        public int Number
        {
            get;
            set;
        }

        /// <summary>
        /// Returns the store for fields this contract lacks. With createIfMissing false it may
        /// return null rather than allocate one.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }
    }
}
