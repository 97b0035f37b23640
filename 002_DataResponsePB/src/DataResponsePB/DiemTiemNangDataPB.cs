/*
 * A protobuf-net message of six int point values, filled and read by the serializer through tag
 * numbers, with each property only forwarding to its private backing field.
 */
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class DiemTiemNangDataPB : IExtensible
	{
		/// <summary>
		/// Tag numbers, not property names, identify values on the wire, so renumbering breaks
		/// older payloads; with pointTotal = 5 this field encodes as the bytes 08 05.
		/// </summary>
		[ProtoMember(1)]
		public int pointTotal
		{
			get {
				return this._pointTotal;
			}
			set {
				this._pointTotal = value;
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

		[ProtoMember(6)]
		public int pointGiap
		{
			get {
				return this._pointGiap;
			}
			set {
				this._pointGiap = value;
			}
		}

		public DiemTiemNangDataPB()
		{
		}

		/// <summary>
		/// Unknown fields are kept in the extension data.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		private IExtension __pbn__extensionData;

		private int _pointTotal;

		private int _pointDamage;

		private int _pointHp;

		private int _pointChakra;

		private int _pointThanPhap;

		private int _pointGiap;
	}
}
