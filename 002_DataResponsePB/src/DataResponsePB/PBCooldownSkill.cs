/*
 * Carries one skill's cooldown data as a protobuf-net message: four numeric fields on tags 1 to 4,
 * plus a store for unknown fields so that data read and written again keeps tags this class does
 * not declare.
 */
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class PBCooldownSkill : IExtensible
	{
		/// <summary>
		/// Tag numbers, not property names, identify fields in the encoded bytes, so changing them
		/// breaks data already written.
		/// </summary>
		[ProtoMember(1)]
		public int skillId
		{
			get
			{
				return _skillId;
			}
			set
			{
				_skillId = value;
			}
		}

		[ProtoMember(2)]
		public int timeCooldown
		{
			get
			{
				return _timeCooldown;
			}
			set
			{
				_timeCooldown = value;
			}
		}

		[ProtoMember(3)]
		public long deTuId
		{
			get
			{
				return _deTuId;
			}
			set
			{
				_deTuId = value;
			}
		}

		[ProtoMember(4)]
		public long currentMana
		{
			get
			{
				return _currentMana;
			}
			set
			{
				_currentMana = value;
			}
		}

		/// <summary>
		/// Unknown fields are kept in the extension data.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		public PBCooldownSkill()
		{
		}

		private IExtension __pbn__extensionData;

		private int _skillId;

		private int _timeCooldown;

		private long _deTuId;

		private long _currentMana;
	}
}
