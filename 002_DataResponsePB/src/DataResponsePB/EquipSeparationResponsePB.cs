/*
 * A protobuf-net response message holding an EquipPB sub-message and a long numberPhaLe value.
 */
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class EquipSeparationResponsePB : IExtensible
	{
		/// <summary>
		/// Name only sets the schema name; the binary format uses tag 1, written as a
		/// length-delimited field with key byte 0A.
		/// </summary>
		[ProtoMember(1, Name = "equip")]
		public EquipPB Equip
		{
			get {
				return this._equip;
			}
			set {
				this._equip = value;
			}
		}

		[ProtoMember(2)]
		public long numberPhaLe
		{
			get {
				return this._numberPhaLe;
			}
			set {
				this._numberPhaLe = value;
			}
		}

		public EquipSeparationResponsePB()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		private IExtension __pbn__extensionData;

		private EquipPB _equip;

		private long _numberPhaLe;
	}
}
