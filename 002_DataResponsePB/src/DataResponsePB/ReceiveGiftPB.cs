/*
 * Carries gift items as repeated field 1. The readonly list is created with the object, so it is
 * never null, and reads add to it in place.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class ReceiveGiftPB : IExtensible
	{
		[ProtoMember(1, Name = "listGift")]
		public List<GeneralItemPB> listGifts
		{
			get
			{
				return _listGifts;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		public ReceiveGiftPB()
		{
		}

		private IExtension __pbn__extensionData;

		private readonly List<GeneralItemPB> _listGifts = new List<GeneralItemPB>();
	}
}
