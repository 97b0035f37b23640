/*
 * Defines a protobuf-net message that holds five numeric values for one area, at field numbers 1
 * to 5. ListAreaInfoPB carries a repeated list of these messages. Each property just wraps a
 * private backing field. The extension slot keeps any fields the reader does not recognise.
 */
using ProtoBuf;

namespace DataResponsePB
{
    [ProtoContract()]
    public class AreaInfoPB : IExtensible
    {
        /// <summary>
        /// Field numbers, not property names, identify values on the wire, so renumbering a member
        /// breaks compatibility with data already encoded.
        /// </summary>
        [ProtoMember(1)]
        public int idArea
        {
            get
            {
                return this._idArea;
            }
            set
            {
                this._idArea = value;
            }
        }

        [ProtoMember(2)]
        public int numberPlayer
        {
            get
            {
                return this._numberPlayer;
            }
            set
            {
                this._numberPlayer = value;
            }
        }

        [ProtoMember(3)]
        public int maxPlayer
        {
            get
            {
                return this._maxPlayer;
            }
            set
            {
                this._maxPlayer = value;
            }
        }

        [ProtoMember(4)]
        public int numberNhom
        {
            get
            {
                return this._numberNhom;
            }
            set
            {
                this._numberNhom = value;
            }
        }

        /// <summary>
        /// This is a long, so it travels as a 64-bit varint and can hold values beyond the int
        /// range.
        /// </summary>
        [ProtoMember(5)]
        public long idDinhDanh
        {
            get
            {
                return this._idDinhDanh;
            }
            set
            {
                this._idDinhDanh = value;
            }
        }

        /// <summary>
        /// The deserializer creates each instance through this parameterless constructor and then
        /// fills its fields.
        /// </summary>
        public AreaInfoPB()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        private IExtension __pbn__extensionData;

        private int _idArea;

        private int _numberPlayer;

        private int _maxPlayer;

        private int _numberNhom;

        private long _idDinhDanh;

        // Not carried by this version's messages: stays at its default.
        public int AdditionalCharacteristicvalue { get; set; }
    }
}
