/*
 * Protobuf-net message pairing an accept flag with two 64-bit player values; unknown fields read
 * from the wire are kept in the extension data for re-serialization.
 */
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class PlayerGetAcceptPkPB : IExtensible
	{
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		[ProtoMember(1, Name = "accept")]
		public bool Accept { get; set; }

		[ProtoMember(2, Name = "player1")]
		public long Player1 { get; set; }

		[ProtoMember(3, Name = "player2")]
		public long Player2 { get; set; }

		private IExtension __pbn__extensionData;
	}
}
