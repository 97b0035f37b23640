/*
 * A protobuf-net response message giving an equipId and a long array listNgocKhams.
 */
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class KhamDaQuyToEquipResponsePB : IExtensible
	{
		[ProtoMember(1)]
		public long equipId
		{
			get {
				return this._equipId;
			}
			set {
				this._equipId = value;
			}
		}

		/// <summary>
		/// IsPacked writes the array as one length-delimited block, so {1, 300} becomes 12 03 01 AC
		/// 02; Name changes only the schema name.
		/// </summary>
		[ProtoMember(2, Name = "listNgocKham", IsPacked = true)]
		public long[] listNgocKhams
		{
			get {
				return this._listNgocKhams;
			}
			set {
				this._listNgocKhams = value;
			}
		}

		public KhamDaQuyToEquipResponsePB()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		private long _equipId;

		private long[] _listNgocKhams;

		private IExtension __pbn__extensionData;
	}
}
