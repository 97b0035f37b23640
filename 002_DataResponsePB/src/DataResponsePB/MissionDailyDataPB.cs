/*
 * Holds one daily mission's state for protobuf-net under fields 1 to 7: an id, required and
 * completed counts, a completed flag, a currentNumber and maxNumber pair, and a mapId. The class
 * does no checking between values. Completed is not derived from the counts, and each field holds
 * whatever the sender set.
 */
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class MissionDailyDataPB : global::ProtoBuf.IExtensible
	{
        public MissionDailyDataPB()
        {
        }

        private IExtension __pbn__extensionData;
        private int _id;
        [ProtoMember(1, Name = "id")]
        public int Id
        {
            get => _id;
            set => _id = value;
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

        private bool _completed;
        /// <summary>
        /// With protobuf-net's default settings, a false value is not written. A missing field and
        /// false therefore decode the same way.
        /// </summary>
        [ProtoMember(4, Name = "completed")]
        public bool Completed
        {
            get => _completed;
            set => _completed = value;
        }

        private int _currentNumber;
        /// <summary>
        /// Nothing here keeps currentNumber at or below maxNumber. Any int value for either field
        /// is stored as received.
        /// </summary>
        [ProtoMember(5)]
        public int currentNumber
        {
            get => _currentNumber;
            set => _currentNumber = value;
        }
        private int _maxNumber;
        [ProtoMember(6)]
        public int maxNumber
        {
            get => _maxNumber;
            set => _maxNumber = value;
        }
        private int _mapId;
        [ProtoMember(7)]
        public int mapId
        {
            get => _mapId;
            set => _mapId = value;
        }

        /// <summary>
        /// Unknown fields are kept in the extension data.
        /// </summary>
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Unknown fields read from the wire are kept here and written back out again when the
            // object is serialized.
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }
    }
}
