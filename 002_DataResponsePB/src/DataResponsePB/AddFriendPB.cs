/*
 * Holds an add-friend response for protobuf-net: a nested character, a string and an int. Each is
 * matched on the wire by its tag number, so a property can be renamed but its tag must stay fixed.
 */
using ProtoBuf;

namespace DataResponsePB
{
    [ProtoContract]
    public class AddFriendPB : IExtensible
    {
        private IExtension __pbn__extensionData;

        [ProtoMember(1, Name = "friend", IsRequired = false, DataFormat = DataFormat.Default)]
        public InfoCharacterPB Friend
        {
            get;
            set;
        }

        /// <summary>
        /// Gold travels as text, not as a number, and a null value is never written.
        /// </summary>
        [ProtoMember(2, Name = "gold", IsRequired = false, DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string Gold
        {
            get;
            set;
        }

        [ProtoMember(3, IsRequired = false, Name = "numberAddFriend", DataFormat = DataFormat.TwosComplement)]
        public int numberAddFriend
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
