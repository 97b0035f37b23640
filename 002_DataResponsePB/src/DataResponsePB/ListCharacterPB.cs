/*
 * Wraps InfoCharacterPB rows under tag 1. The list has no setter, so decoding fills it in place,
 * and an empty message leaves it empty rather than null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class ListCharacterPB : IExtensible
	{
		[ProtoMember(1, Name = "friends")]
		public List<InfoCharacterPB> Friends
		{
			get
			{
				return this._friends;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		private IExtension __pbn__extensionData;
		
		private readonly List<InfoCharacterPB> _friends = new List<InfoCharacterPB>();
	}
}
