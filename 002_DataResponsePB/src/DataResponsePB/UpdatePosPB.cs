/*
 * Sends a player's long id, a pair of float coordinates and a right flag as a protobuf-net
 * message.
 */
using ProtoBuf;
namespace DataResponsePB
{
	[ProtoContract]
	public class UpdatePosPB : IExtensible
	{
		private IExtension __pbn__extensionData;

		private long _idPlayer;

		/// <summary>
		/// Floats are written as fixed 4-byte values under tags 2 and 3. A value of 0 is omitted,
		/// so a missing coordinate reads back as 0.
		/// </summary>
		private float _cx;

		private float _cy;

		private bool _right;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		[ProtoMember(1)]
		public long idPlayer
		{
			get
			{
				return _idPlayer;
			}
			set
			{
				_idPlayer = value;
			}
		}

		[ProtoMember(2, Name = "cx")]
		public float Cx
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

		[ProtoMember(3, Name = "cy")]
		public float Cy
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

		/// <summary>
		/// False is the default, so it is not written.
		/// </summary>
		[ProtoMember(4, Name = "right")]
		public bool Right
		{
			get
			{
				return _right;
			}
			set
			{
				_right = value;
			}
		}
	}
}
