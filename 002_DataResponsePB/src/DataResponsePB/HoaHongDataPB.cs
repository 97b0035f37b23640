/*
 * Protobuf-net message holding five long values under tags 1 to 5 and a repeated list of
 * HoaHongChildPB entries under tag 6. Each entry carries an id, a nameMain and a value.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	[Serializable]
	public class HoaHongDataPB : IExtensible
	{
		private long _myMaGioiThieu;

		private IExtension __pbn__extensionData;

		[ProtoMember(1)]
		public long myMaGioiThieu
		{
			get
			{
				return _myMaGioiThieu;
			}
			set
			{
				_myMaGioiThieu = value;
			}
		}

		private long _gioiThieuId;

		[ProtoMember(2)]
		public long gioiThieuId
		{
			get
			{
				return _gioiThieuId;
			}
			set
			{
				_gioiThieuId = value;
			}
		}

		private long _currentValue;

		[ProtoMember(3)]
		public long currentValue
		{
			get
			{
				return _currentValue;
			}
			set
			{
				_currentValue = value;
			}
		}

		private long _daNhanTrongNgay;

		[ProtoMember(4)]
		public long daNhanTrongNgay
		{
			get
			{
				return _daNhanTrongNgay;
			}
			set
			{
				_daNhanTrongNgay = value;
			}
		}

		private long _allValue;

		[ProtoMember(5)]
		public long allValue
		{
			get
			{
				return _allValue;
			}
			set
			{
				_allValue = value;
			}
		}

		/// <summary>
		/// Created up front and read-only, so the list is never null, and protobuf-net fills it by
		/// adding decoded entries.
		/// </summary>
		private readonly List<HoaHongChildPB> _listDatas = new List<HoaHongChildPB>();

		/// <summary>
		/// Only tag 6 goes on the wire; the Name just labels the field in generated schemas.
		/// </summary>
		[ProtoMember(6, Name = "listData")]
		public List<HoaHongChildPB> listDatas
		{
			get
			{
				return _listDatas;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return default(IExtension);
		}
	}
}
