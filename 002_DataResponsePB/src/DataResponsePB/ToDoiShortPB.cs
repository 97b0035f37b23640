/*
 * Packs a short record into five tagged fields: a long Id, the nameMaster string, two ints and a
 * Lock flag.
 */
using ProtoBuf;

namespace DataResponsePB
{
    [ProtoContract]
    public class ToDoiShortPB : IExtensible
    {
        private IExtension __pbn__extensionData;

        /// <summary>
        /// Field 1 as a varint gets the key byte (1 &lt;&lt; 3) | 0 = 0x08, followed by the id's
        /// varint bytes.
        /// </summary>
        [ProtoMember(1, Name = "id", IsRequired = false, DataFormat = DataFormat.TwosComplement)]
        public long Id
        {
            get;
            set;
        }

        /// <summary>
        /// Tag 2 as a string gets the key (2 &lt;&lt; 3) | 2 = 0x12, then a length varint and the
        /// UTF-8 bytes.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "nameMaster", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string nameMaster
        {
            get;
            set;
        }

        [ProtoMember(3, Name = "level", IsRequired = false, DataFormat = DataFormat.TwosComplement)]
        public int Level
        {
            get;
            set;
        }

        [ProtoMember(4, IsRequired = false, Name = "numberPlayer", DataFormat = DataFormat.TwosComplement)]
        public int numberPlayer
        {
            get;
            set;
        }

        /// <summary>
        /// Lock false is not written, so readers get false both when it was sent false and when it
        /// was absent.
        /// </summary>
        [ProtoMember(5, Name = "lock", IsRequired = false, DataFormat = DataFormat.Default)]
        public bool Lock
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
