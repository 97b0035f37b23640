/*
 * Defines a protobuf-net message for a boss's state: two ids, a level, a move type, a spawn point,
 * current HP and a die flag. Each value is tied to a fixed field number, and both sides must use
 * the same numbers for data to read back into the right property. Fields the serializer does not
 * recognize are kept in the extension slot for round trips.
 */
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class BossDataPB : IExtensible
	{
		[ProtoMember(1, Name = "id", DataFormat = DataFormat.TwosComplement)]
		public int Id
		{
			get
			{
				return _id;
			}
			set
			{
				_id = value;
			}
		}

		[ProtoMember(2, DataFormat = DataFormat.TwosComplement)]
		public int bossInfoId
		{
			get
			{
				return _bossInfoId;
			}
			set
			{
				_bossInfoId = value;
			}
		}

		[ProtoMember(3, Name = "level", DataFormat = DataFormat.TwosComplement)]
		public int Level
		{
			get
			{
				return _level;
			}
			set
			{
				_level = value;
			}
		}

		[ProtoMember(4, DataFormat = DataFormat.TwosComplement)]
		public int typeMove
		{
			get
			{
				return _typeMove;
			}
			set
			{
				_typeMove = value;
			}
		}

		[ProtoMember(5, DataFormat = DataFormat.TwosComplement)]
		public int spawnX
		{
			get
			{
				return _spawnX;
			}
			set
			{
				_spawnX = value;
			}
		}

		[ProtoMember(6, DataFormat = DataFormat.TwosComplement)]
		public int spawnY
		{
			get
			{
				return _spawnY;
			}
			set
			{
				_spawnY = value;
			}
		}

		/// <summary>
		/// currentHP is a long, so values beyond the int range still fit. TwosComplement writes a
		/// negative value as a ten-byte varint.
		/// </summary>
		[ProtoMember(7, DataFormat = DataFormat.TwosComplement)]
		public long currentHP
		{
			get
			{
				return _currentHP;
			}
			set
			{
				_currentHP = value;
			}
		}

		/// <summary>
		/// The flag goes on the wire as a varint of 0 or 1.
		/// </summary>
		[ProtoMember(8, Name = "die", DataFormat = DataFormat.TwosComplement)]
		public bool Die
		{
			get
			{
				return _die;
			}
			set
			{
				_die = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		public BossDataPB()
		{
		}

		private IExtension __pbn__extensionData;

		private int _id;

		private int _bossInfoId;

		private int _level;

		private int _typeMove;

		private int _spawnX;

		private int _spawnY;

		private long _currentHP;

		private bool _die;
	}
}
