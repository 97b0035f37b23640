/*
 * Protocol Buffers message that pairs a 64-bit player id (tag 1) with an int state (tag 2, named
 * "state" on the wire). Fields the contract does not declare are kept in the extension object.
 */
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class MoveInfoPB : IExtensible
	{
		IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		[ProtoMember(1)]
		public long playerId
		{
			get
			{
				return this.id;
			}
			set
			{
				this.id = value;
			}
		}

		[ProtoMember(2, Name = "state")]
		public int State
		{
			get
			{
				return this.state;
			}
			set
			{
				this.state = value;
			}
		}

		public MoveInfoPB()
		{
		}

		private IExtension __pbn__extensionData;

		private long id;

		private int state;
	}
}
