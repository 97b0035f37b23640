/*
 * Holds a mission's state for protobuf-net: the current mission id, its list of ChildMissionPB
 * entries, and success and rewarded flags.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class MissionDataPB : global::ProtoBuf.IExtensible
	{
        public MissionDataPB()
        {
        }

        private IExtension __pbn__extensionData;
        private int _currentMissionId;
        [ProtoMember(1)]
        public int currentMissionId
        {
            get => _currentMissionId;
            set => _currentMissionId = value;
        }

        /// <summary>
        /// The list is read-only and created at construction, so it is never null. protobuf-net
        /// fills it through the getter, appending each decoded entry, so it needs no setter. An
        /// empty list writes nothing.
        /// </summary>
        private readonly List<ChildMissionPB> _listChildMissions = new List<ChildMissionPB>();
        [ProtoMember(2, Name = "listChildMission")]
        public List<ChildMissionPB> listChildMissions { get => _listChildMissions; }

        private bool _success;
        [ProtoMember(3, Name = "success")]
        public bool Success
        {
            get => _success;
            set => _success = value;
        }

        private bool _rewarded;
        [ProtoMember(4, Name = "rewarded")]
        public bool Rewarded
        {
            get => _rewarded;
            set => _rewarded = value;
        }

        /// <summary>
        /// Unknown fields are kept in the extension data.
        /// </summary>
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Unknown fields are kept here, so re-encoding this object does not lose them.
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }
    }
}
