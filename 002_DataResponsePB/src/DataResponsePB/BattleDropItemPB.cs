/*
 * Defines a protobuf-net message for one dropped battle item: an id, an info id, a count, a cx/cy
 * position, a player id and a quality, each bound to a fixed field number. The serializer goes
 * through the properties to their backing fields. Fields it does not recognize are kept in the
 * extension slot, so they survive a read-and-write round trip.
 */
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class BattleDropItemPB : IExtensible
	{
		/// <summary>
		/// TwosComplement writes a plain varint, so a negative id takes ten bytes on the wire. The
		/// field number, not the Name, identifies the field there.
		/// </summary>
		[ProtoMember(1, Name = "id", DataFormat = DataFormat.TwosComplement)]
		public long Id
		{
			get
			{
				return _id;
			}
			set
			{
				_id = value;
			}
		}

		[ProtoMember(2, DataFormat = DataFormat.TwosComplement)]
		public int infoId
		{
			get
			{
				return _infoId;
			}
			set
			{
				_infoId = value;
			}
		}

		[ProtoMember(3, Name = "number", DataFormat = DataFormat.TwosComplement)]
		public int Number
		{
			get
			{
				return _number;
			}
			set
			{
				_number = value;
			}
		}

		[ProtoMember(4, Name = "cx", DataFormat = DataFormat.TwosComplement)]
		public int Cx
		{
			get
			{
				return _cx;
			}
			set
			{
				_cx = value;
			}
		}

		[ProtoMember(5, Name = "cy", DataFormat = DataFormat.TwosComplement)]
		public int Cy
		{
			get
			{
				return _cy;
			}
			set
			{
				_cy = value;
			}
		}

		[ProtoMember(6, DataFormat = DataFormat.TwosComplement)]
		public long playerId
		{
			get
			{
				return _playerId;
			}
			set
			{
				_playerId = value;
			}
		}

		[ProtoMember(7, Name = "quality", DataFormat = DataFormat.TwosComplement)]
		public int Quality
		{
			get
			{
				return _quality;
			}
			set
			{
				_quality = value;
			}
		}

		/// <summary>
		/// Returns the stored extension object, creating it only when createIfMissing is true;
		/// otherwise it can stay unset.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		public BattleDropItemPB()
		{
		}

		private IExtension __pbn__extensionData;

		private long _id;

		private int _infoId;

		private int _number;

		private int _cx;

		private int _cy;

		private long _playerId;

		private int _quality;

		// Not carried by this version's messages: stays at its default (empty).
		public System.Collections.Generic.List<int> Diff { get; } = new System.Collections.Generic.List<int>();
	}
}
