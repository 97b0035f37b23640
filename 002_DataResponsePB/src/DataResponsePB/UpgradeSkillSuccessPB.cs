/*
 * A protobuf-net message of three int values kept in plain backing fields and read and written by
 * tag number.
 */
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class UpgradeSkillSuccessPB : IExtensible
	{
		/// <summary>
		/// Ints are encoded as varints, so a negative id such as -1 takes ten bytes on the wire,
		/// while 0 is left out entirely.
		/// </summary>
		[ProtoMember(1)]
		public int idSkillOld
		{
			get {
				return this._idSkillOld;
			}
			set {
				this._idSkillOld = value;
			}
		}

		[ProtoMember(2)]
		public int idSkillNew
		{
			get {
				return this._idSkillNew;
			}
			set {
				this._idSkillNew = value;
			}
		}

		[ProtoMember(3)]
		public int pointSkill
		{
			get {
				return this._pointSkill;
			}
			set {
				this._pointSkill = value;
			}
		}

		public UpgradeSkillSuccessPB()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		private IExtension __pbn__extensionData;

		private int _idSkillOld;

		private int _idSkillNew;

		private int _pointSkill;
	}
}
