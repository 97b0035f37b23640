/*
 * Links an int64 Id and an int32 typeChar to an int-to-int map, sent as one protobuf-net message;
 * ListHieuUngPB carries many of these together. The map has the same shape and schema name as tag
 * 12 in DeTuDataSpawnPB: it is created once, never replaced, and filled in place when decoding.
 */
using System.Collections.Generic;
using ProtoBuf;
using Cpp2ILInjected;

namespace DataResponsePB
{
	[ProtoContract]
	[Token(Token = "0x20005C4")]
	public class HieuUngPB : IExtensible
	{
		private IExtension __pbn__extensionData;

		private long _id;

		/// <summary>
		/// Tag 2 on the wire, with schema name "listHieuUng". An empty dictionary writes no entries
		/// and reads back empty rather than null.
		/// </summary>
		private readonly Dictionary<int, int> _listHieuUngs = new Dictionary<int, int>();

		private int _typeChar;

		[Token(Token = "0x6002CA3")]
		[Address(RVA = "0x5692E0", Offset = "0x5686E0", Length = "0xC")]
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		[ProtoMember(1, Name = "id")]
		[Token(Token = "0x17000394")]
		public long Id
		{
			[Token(Token = "0x6002CA4")]
			[Address(RVA = "0x37CED0", Offset = "0x37C2D0", Length = "0x5")]
			get
			{
				return _id;
			}
			[Token(Token = "0x6002CA5")]
			[Address(RVA = "0x3893E0", Offset = "0x3887E0", Length = "0x5")]
			set
			{
				_id = value;
			}
		}

		[ProtoMember(2, Name = "listHieuUng")]
		[Token(Token = "0x17000395")]
		public Dictionary<int, int> listHieuUngs
		{
			[Token(Token = "0x6002CA6")]
			[Address(RVA = "0x38F090", Offset = "0x38E490", Length = "0x5")]
			get
			{
				return _listHieuUngs;
			}
		}

		/// <summary>
		/// No Name is given, so the schema uses typeChar. A zero value matches the implicit default
		/// and is not written.
		/// </summary>
		[ProtoMember(3)]
		[Token(Token = "0x17000396")]
		public int typeChar
		{
			[Token(Token = "0x6002CA7")]
			[Address(RVA = "0x4AB910", Offset = "0x4AAD10", Length = "0x4")]
			get
			{
				return _typeChar;
			}
			[Token(Token = "0x6002CA8")]
			[Address(RVA = "0x5692F0", Offset = "0x5686F0", Length = "0x4")]
			set
			{
				_typeChar = value;
			}
		}

		[Token(Token = "0x6002CA9")]
		[Address(RVA = "0x56ABE0", Offset = "0x569FE0", Length = "0x77")]
		public HieuUngPB()
		{
		}
	}
}
