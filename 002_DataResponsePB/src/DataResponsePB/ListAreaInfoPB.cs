/*
 * Defines a protobuf-net message for one map. It has five int fields at numbers 1 to 5 and a
 * repeated field 6 that holds AreaInfoPB entries. The list is the only member without a setter, so
 * it is filled in place rather than replaced.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace DataResponsePB
{
    [ProtoContract()]
    public class ListAreaInfoPB : IExtensible
    {
        [ProtoMember(1)]
        public int mapId
        {
            get
            {
                return this._mapId;
            }
            set
            {
                this._mapId = value;
            }
        }

        /// <summary>
        /// Name only changes the naming in generated schemas; reading and writing still match on
        /// field number 2.
        /// </summary>
        [ProtoMember(2, Name = "are")]
        public int Are
        {
            get
            {
                return this._are;
            }
            set
            {
                this._are = value;
            }
        }

        [ProtoMember(3)]
        public int typeMap
        {
            get
            {
                return this._typeMap;
            }
            set
            {
                this._typeMap = value;
            }
        }

        [ProtoMember(4)]
        public int rateExp
        {
            get
            {
                return this._rateExp;
            }
            set
            {
                this._rateExp = value;
            }
        }

        [ProtoMember(5)]
        public int rateDrop
        {
            get
            {
                return this._rateDrop;
            }
            set
            {
                this._rateDrop = value;
            }
        }

        /// <summary>
        /// This property is get-only, so protobuf-net appends each decoded AreaInfoPB to the
        /// existing list. Reading into an instance that already has entries adds to them instead of
        /// replacing them. An empty list writes nothing.
        /// </summary>
        [ProtoMember(6, Name = "listInfo")]
        public List<AreaInfoPB> listInfoes
        {
            get
            {
                return this._listInfo;
            }
        }

        public ListAreaInfoPB()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        private IExtension __pbn__extensionData;

        private int _mapId;

        private int _are;

        private int _typeMap;

        private int _rateExp;

        private int _rateDrop;

        /// <summary>
        /// The list is created with the object and is readonly, so listInfoes never returns null.
        /// </summary>
        private readonly List<AreaInfoPB> _listInfo = new List<AreaInfoPB>();
    }
}
