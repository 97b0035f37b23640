/*
 * Carries seven numeric character stats as a protobuf-net message, and each property just reads or
 * writes its own backing field with no checks. Unknown fields met while reading are kept in the
 * extension object and written back on serialization.
 */
using ProtoBuf;
namespace DataResponsePB
{
	[ProtoContract]
	public class CharacterDataPB : IExtensible
	{
		/// <summary>
		/// Created lazily by Extensible.GetExtensionObject when createIfMissing is true, and stays
		/// null while there are no unknown fields.
		/// </summary>
		private IExtension __pbn__extensionData;

		private long _damage;

		private long _hp;

		private long _mana;

		private long _power;

		private int _crit;

		private int _avoid;

		private int _defend;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		/// <summary>
		/// Tags 1 to 7 fix the wire layout, so renumbering any of them breaks existing payloads,
		/// while Name only labels the field in the schema.
		/// </summary>
		[ProtoMember(1, Name = "damage")]
		public long Damage
		{
			get
			{
				return _damage;
			}
			set
			{
				_damage = value;
			}
		}

		[ProtoMember(2, Name = "hp")]
		public long Hp
		{
			get
			{
				return _hp;
			}
			set
			{
				_hp = value;
			}
		}

		[ProtoMember(3, Name = "mana")]
		public long Mana
		{
			get
			{
				return _mana;
			}
			set
			{
				_mana = value;
			}
		}

		[ProtoMember(4, Name = "power")]
		public long Power
		{
			get
			{
				return _power;
			}
			set
			{
				_power = value;
			}
		}

		[ProtoMember(5, Name = "crit")]
		public int Crit
		{
			get
			{
				return _crit;
			}
			set
			{
				_crit = value;
			}
		}

		[ProtoMember(6, Name = "avoid")]
		public int Avoid
		{
			get
			{
				return _avoid;
			}
			set
			{
				_avoid = value;
			}
		}

		[ProtoMember(7, Name = "defend")]
		public int Defend
		{
			get
			{
				return _defend;
			}
			set
			{
				_defend = value;
			}
		}
	}
}
