/*
 * Defines a protobuf-net message with a bool at field 1 and four int values at fields 2 to 5. It
 * follows the same pattern as the other messages: the properties wrap private fields, and an
 * extension slot keeps any unrecognised fields.
 */
using ProtoBuf;

namespace DataResponsePB
{
    [ProtoContract()]
    public class UpgradeCapNhanVatPB : IExtensible
    {
        /// <summary>
        /// A false Success counts as the default and is not written, so a message with field 1
        /// absent reads as false, the same as an explicit false.
        /// </summary>
        [ProtoMember(1, Name = "success")]
        public bool Success
        {
            get
            {
                return this._success;
            }
            set
            {
                this._success = value;
            }
        }

        [ProtoMember(2)]
        public int dichCanHoan
        {
            get
            {
                return this._dichCanHoan;
            }
            set
            {
                this._dichCanHoan = value;
            }
        }

        [ProtoMember(3)]
        public int daThienMenh
        {
            get
            {
                return this._daThienMenh;
            }
            set
            {
                this._daThienMenh = value;
            }
        }

        [ProtoMember(4)]
        public int honDan
        {
            get
            {
                return this._honDan;
            }
            set
            {
                this._honDan = value;
            }
        }

        [ProtoMember(5)]
        public int currentLevel
        {
            get
            {
                return this._currentLevel;
            }
            set
            {
                this._currentLevel = value;
            }
        }

        /// <summary>
        /// protobuf-net needs this constructor: it builds an empty instance and then sets each
        /// field it finds. Fields that are absent from the data keep 0 or false.
        /// </summary>
        public UpgradeCapNhanVatPB()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        private IExtension __pbn__extensionData;

        private bool _success;

        private int _dichCanHoan;

        private int _daThienMenh;

        private int _honDan;

        private int _currentLevel;
    }
}
