/*
 * Describes a protobuf-net message with three optional fields: a packed array of longs, an int and
 * a flag. It also has an extension slot that keeps fields with unknown tags from incoming data.
 */
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class InfoNangNgocKhamPB : IExtensible
	{
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		[ProtoMember(1, Name = "listNgocKham", IsPacked = true, IsRequired = false)]
		public long[] listNgocKhams
		{
			get
			{
				return this._listNgocKhams;
			}
			set
			{
				this._listNgocKhams = value;
			}
		}

		[ProtoMember(2, IsRequired = false)]
		public int typeMoney
		{
			get
			{
				return this._typeMoney;
			}
			set
			{
				this._typeMoney = value;
			}
		}

		[ProtoMember(3, IsRequired = false)]
		public bool coMayMan
		{
			get
			{
				return this._coMayMan;
			}
			set
			{
				this._coMayMan = value;
			}
		}

		public InfoNangNgocKhamPB()
		{
		}

		/// <summary>
		/// The library creates this lazily through GetExtensionObject, so it stays null until
		/// unknown fields are seen.
		/// </summary>
		private IExtension __pbn__extensionData;

		private long[] _listNgocKhams;

		private int _typeMoney;

		private bool _coMayMan;
	}
}
