/*
 * Protobuf-net message carrying equipment entries under field 2; the list exists from construction
 * and is filled in place when read, so it is never null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class UpdateEquipPB : IExtensible
	{
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		[ProtoMember(2, Name = "equips")]
		public List<EquipPB> Equips
		{
			get { return _equips; }
		}

		public UpdateEquipPB()
		{
		}

		private IExtension __pbn__extensionData;

		private readonly List<EquipPB> _equips = new List<EquipPB>();
	}
}
