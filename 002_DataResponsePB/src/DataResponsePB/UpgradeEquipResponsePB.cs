/*
 * A protobuf-net response message pairing a Success flag with an EquipPB sub-message.
 */
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class UpgradeEquipResponsePB : IExtensible
	{
		/// <summary>
		/// Under protobuf-net's default-value rule a false Success is left out of the payload,
		/// while true encodes as 08 01.
		/// </summary>
		[ProtoMember(1, Name = "success")]
		public bool Success
		{
			get {
				return this._success;
			}
			set {
				this._success = value;
			}
		}

		[ProtoMember(2, Name = "equip")]
		public EquipPB Equip
		{
			get {
				return this._equip;
			}
			set {
				this._equip = value;
			}
		}

		public UpgradeEquipResponsePB()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		private IExtension __pbn__extensionData;

		private bool _success;

		private EquipPB _equip;
	}
}
