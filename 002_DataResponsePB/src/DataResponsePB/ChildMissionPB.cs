/*
 * Holds one child mission's progress for protobuf-net: an id, the count required and the count
 * completed. Each value goes on the wire under a fixed field number.
 */
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class ChildMissionPB : global::ProtoBuf.IExtensible
	{
        public ChildMissionPB()
        {
        }

        private IExtension __pbn__extensionData;
        private int _childId;
        /// <summary>
        /// The numbers 1 to 3 identify these fields on the wire. Renaming a property does no harm,
        /// but renumbering one breaks data that is already encoded.
        /// </summary>
        [ProtoMember(1)]
        public int childId
        {
            get => _childId;
            set => _childId = value;
        }
        private int _numberRequire;
        [ProtoMember(2)]
        public int numberRequire
        {
            get => _numberRequire;
            set => _numberRequire = value;
        }
        private int _numberCompleted;
        [ProtoMember(3)]
        public int numberCompleted
        {
            get => _numberCompleted;
            set => _numberCompleted = value;
        }
        /// <summary>
        /// Unknown fields are kept in the extension data.
        /// </summary>
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Fields this class does not know are kept here, so they survive a read and a rewrite.
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }
    }
}
