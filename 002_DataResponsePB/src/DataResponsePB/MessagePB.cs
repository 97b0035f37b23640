/*
 * Protocol Buffers message, mapped by protobuf-net, that holds an error code, a message id and a
 * list of strings under tags 1 to 3.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class MessagePB : IExtensible
	{
		IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		[ProtoMember(1)]
		public int errorCode
		{
			get
			{
				return this.error;
			}
			set
			{
				this.error = value;
			}
		}

		[ProtoMember(2)]
		public int messId
		{
			get
			{
				return this.messageId;
			}
			set
			{
				this.messageId = value;
			}
		}

		/// <summary>
		/// The property has no setter, so reading a message fills the list made at construction.
		/// The list is never null and starts empty.
		/// </summary>
		[ProtoMember(3, Name = "subMess")]
		public List<string> subMesses
		{
			get
			{
				return this.subMessList;
			}
		}

		public MessagePB()
		{
		}

		private IExtension __pbn__extensionData;

		private int error;

		private int messageId;

		private readonly List<string> subMessList = new List<string>();
	}
}
