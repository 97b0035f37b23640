/*
 * A protobuf-net message pairing a long deTuId with four int point values, each property a plain
 * pass-through to its backing field, filled by the serializer by tag.
 */
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class DiemTiemNangDeTuPB : IExtensible
	{
		/// <summary>
		/// Tag 1 carries deTuId here but pointTotal in DiemTiemNangDataPB, so tag numbers of the
		/// two classes must not be assumed to line up even where property names match.
		/// </summary>
		[ProtoMember(1)]
		public long deTuId
		{
			get {
				return this._deTuId;
			}
			set {
				this._deTuId = value;
			}
		}

		[ProtoMember(2)]
		public int pointDamage
		{
			get {
				return this._pointDamage;
			}
			set {
				this._pointDamage = value;
			}
		}

		[ProtoMember(3)]
		public int pointHp
		{
			get {
				return this._pointHp;
			}
			set {
				this._pointHp = value;
			}
		}

		[ProtoMember(4)]
		public int pointChakra
		{
			get {
				return this._pointChakra;
			}
			set {
				this._pointChakra = value;
			}
		}

		[ProtoMember(5)]
		public int pointThanPhap
		{
			get {
				return this._pointThanPhap;
			}
			set {
				this._pointThanPhap = value;
			}
		}

		public DiemTiemNangDeTuPB()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		private IExtension __pbn__extensionData;

		private long _deTuId;

		private int _pointDamage;

		private int _pointHp;

		private int _pointChakra;

		private int _pointThanPhap;
	}
}
