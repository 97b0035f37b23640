/*
 * Wraps a sequence of HieuUngPB messages in one protobuf-net message, so the whole set can be sent
 * as a single payload. Each entry is encoded as a repeated tag-1 submessage.
 */
using System.Collections.Generic;
using ProtoBuf;
using Cpp2ILInjected;

namespace DataResponsePB
{
	[ProtoContract]
	[Token(Token = "0x20005C5")]
	public class ListHieuUngPB : IExtensible
	{
		private IExtension __pbn__extensionData;

		/// <summary>
		/// Readonly and created here, so the list is never null. Decoding appends entries in wire
		/// order, and decoding into a reused instance adds to the entries already present.
		/// </summary>
		private readonly List<HieuUngPB> _listHieuUngPbs = new List<HieuUngPB>();

		[Token(Token = "0x6002CAA")]
		[Address(RVA = "0x5692E0", Offset = "0x5686E0", Length = "0xC")]
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		[ProtoMember(1, Name = "listHieuUngPb")]
		[Token(Token = "0x17000397")]
		public List<HieuUngPB> listHieuUngPbs
		{
			[Token(Token = "0x6002CAB")]
			[Address(RVA = "0x37CED0", Offset = "0x37C2D0", Length = "0x5")]
			get
			{
				return _listHieuUngPbs;
			}
		}

		[Token(Token = "0x6002CAC")]
		[Address(RVA = "0x56BB00", Offset = "0x56AF00", Length = "0x77")]
		public ListHieuUngPB()
		{
		}
	}
}
