/*
 * Protobuf-net message carrying a win flag, two 64-bit amounts and an optional name.
 */
using ProtoBuf;
using System.ComponentModel;

namespace DataResponsePB
{
	[ProtoContract]
	public class ResultThachDauPB : IExtensible
	{
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		[ProtoMember(1)]
		public bool isWin { get; set; }

		[ProtoMember(2)]
		public long beliWin { get; set; }

		[ProtoMember(3)]
		public long currentBeli { get; set; }

		/// <summary>
		/// The null default lets protobuf-net treat a null name as default, so readers of a message
		/// without field 4 get null.
		/// </summary>
		[ProtoMember(4)]
		[DefaultValue(null)]
		public string otherName { get; set; }

		private IExtension __pbn__extensionData;
	}
}
