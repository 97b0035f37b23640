/*
 * Holds player details for protobuf-net: a 64-bit player id, the player and guild names, and an
 * integer Avata value. Each is written under fields 1 to 4.
 */
using System.ComponentModel;
using ProtoBuf;

namespace DataResponsePB
{
    [ProtoContract]
    public class InfoPlayerPB : global::ProtoBuf.IExtensible
    {
        public InfoPlayerPB()
        {
        }

        private IExtension __pbn__extensionData;
        private long _playerId;
        [ProtoMember(1)]
        public long playerId
        {
            get => _playerId;
            set => _playerId = value;
        }

        private string _namePlayer;
        /// <summary>
        /// A null name is left out of the output and stays null after reading. The same holds for
        /// nameGuild below.
        /// </summary>
        [ProtoMember(2)]
        [DefaultValue(null)]
        public string namePlayer
        {
            get => _namePlayer;
            set => _namePlayer = value;
        }

        private string _nameGuild;
        [ProtoMember(3)]
        [DefaultValue(null)]
        public string nameGuild
        {
            get => _nameGuild;
            set => _nameGuild = value;
        }

        private int _avata;
        /// <summary>
        /// Name sets only the member's name in generated schemas. The wire carries the number 4, so
        /// the C# property name can differ from it.
        /// </summary>
        [ProtoMember(4, Name = "avata")]
        public int Avata
        {
            get => _avata;
            set => _avata = value;
        }

        /// <summary>
        /// Unknown fields are kept in the extension data.
        /// </summary>
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // This keeps unknown fields across a decode and re-encode, so older readers don't drop
            // data from newer senders.
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }
    }
}
