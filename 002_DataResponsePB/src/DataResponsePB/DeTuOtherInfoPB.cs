/*
 * Bundles one nested DeTuPB message with a list of EquipPB messages, so both travel as a single
 * protobuf-net message and unknown fields are kept through the extension slot.
 */
using System.Collections.Generic;
using ProtoBuf;
using Cpp2ILInjected;

namespace DataResponsePB
{
	[ProtoContract]
	[Token(Token = "0x20005C6")]
	public class DeTuOtherInfoPB : IExtensible
	{
		private IExtension __pbn__extensionData;

		/// <summary>
		/// Tag 1 nested message. It stays null when the input lacks the field, so readers must
		/// check it before use.
		/// </summary>
		private DeTuPB _deTuPb;

		/// <summary>
		/// Tag 2 repeated field. Each EquipPB read from the wire is appended, in arrival order, to
		/// this list created with the object.
		/// </summary>
		private readonly List<EquipPB> _listEquips = new List<EquipPB>();

		[Token(Token = "0x6002CAD")]
		[Address(RVA = "0x5692E0", Offset = "0x5686E0", Length = "0xC")]
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		[ProtoMember(1)]
		[Token(Token = "0x17000398")]
		public DeTuPB deTuPb
		{
			[Token(Token = "0x6002CAE")]
			[Address(RVA = "0x37CED0", Offset = "0x37C2D0", Length = "0x5")]
			get
			{
				return _deTuPb;
			}
			[Token(Token = "0x6002CAF")]
			[Address(RVA = "0x3B18D0", Offset = "0x3B0CD0", Length = "0xD")]
			set
			{
				_deTuPb = value;
			}
		}

		[ProtoMember(2, Name = "listEquip")]
		[Token(Token = "0x17000399")]
		public List<EquipPB> listEquips
		{
			[Token(Token = "0x6002CB0")]
			[Address(RVA = "0x38F090", Offset = "0x38E490", Length = "0x5")]
			get
			{
				return _listEquips;
			}
		}

		[Token(Token = "0x6002CB1")]
		[Address(RVA = "0x569FC0", Offset = "0x5693C0", Length = "0x77")]
		public DeTuOtherInfoPB()
		{
		}
	}
}
