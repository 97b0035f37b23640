/*
 * Reports an item change as one long id followed by three string fields. The strings' inner format
 * is not parsed here; they pass through as opaque text.
 */
using ProtoBuf;

namespace DataResponsePB
{
    [ProtoContract]
    public class PlayerSetItemInMainPB : IExtensible
    {
        private IExtension __pbn__extensionData;

        [ProtoMember(1, IsRequired = false, Name = "idItem", DataFormat = DataFormat.TwosComplement)]
        public long idItem
        {
            get;
            set;
        }

        /// <summary>
        /// Null is the declared default, so a null list is skipped on write and stays null after
        /// reading when the field is absent. An empty string is still written, as a zero length.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "listItemEquip", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string listItemEquip
        {
            get;
            set;
        }

        [ProtoMember(3, IsRequired = false, Name = "listItemChar", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string listItemChar
        {
            get;
            set;
        }

        [ProtoMember(4, IsRequired = false, Name = "listItemBox", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string listItemBox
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
