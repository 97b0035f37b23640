/*
 * Wraps a repeated list of room summaries in one protobuf-net message under tag 1.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace DataResponsePB
{
	[ProtoContract]
	public class DauTruongHaiTacListRoomPB : IExtensible
	{
		private IExtension __pbn__extensionData;

		/// <summary>
		/// Readonly and created up front, so deserialization appends into it and callers never see
		/// null. An empty list writes nothing.
		/// </summary>
		private readonly List<DauTruongHaiTacRoomShortPB> _listRoms = new List<DauTruongHaiTacRoomShortPB>();

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		[ProtoMember(1, Name = "listRom")]
		public List<DauTruongHaiTacRoomShortPB> listRoms
		{
			get
			{
				return _listRoms;
			}
		}
	}
}
