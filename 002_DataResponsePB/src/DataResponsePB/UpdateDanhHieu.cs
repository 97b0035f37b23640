/*
 * Protobuf-net message carrying a packed int array of DanhHieu ids and one current DanhHieu id.
 */
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class UpdateDanhHieu : ProtoBuf.IExtensible
	{
		private int[] _listDanhHieuIds;

		private int _currentDanhHieuId;

		private ProtoBuf.IExtension __pbn__extensionData;

		/// <summary>
		/// Packed, so the ids travel as one length-delimited block; the array is settable and may
		/// be null.
		/// </summary>
		[ProtoMember(1, Name = "listDanhHieuId", IsPacked = true)]
		public int[] listDanhHieuIds
		{
			get
			{
				return _listDanhHieuIds;
			}
			set
			{
				_listDanhHieuIds = value;
			}
		}

		/// <summary>
		/// A separate int, and the class does not check that it appears in listDanhHieuIds.
		/// </summary>
		[ProtoMember(2)]
		public int currentDanhHieuId
		{
			get
			{
				return _currentDanhHieuId;
			}
			set
			{
				_currentDanhHieuId = value;
			}
		}

		public UpdateDanhHieu()
		{
		}

		ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}
	}
}
