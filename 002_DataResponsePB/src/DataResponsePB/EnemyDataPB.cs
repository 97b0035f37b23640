namespace DataResponsePB
{
	/// <summary>
	/// Live state of one monster on a map. enemyId links to EnemyInfoPB.Id, while idInMap tells
	/// apart several copies of the same definition.
	/// </summary>
	[global::ProtoBuf.ProtoContract()]
	public class EnemyDataPB : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension __pbn__extensionData;
		[global::ProtoBuf.ProtoMember(1)]
		public int idInMap
		{
			get
			{
				return this._idInMap;
			}
			set
			{
				this._idInMap = value;
			}
		}

		[global::ProtoBuf.ProtoMember(2)]
		public int enemyId
		{
			get
			{
				return this._enemyId;
			}
			set
			{
				this._enemyId = value;
			}
		}

		[global::ProtoBuf.ProtoMember(3, Name = "cx")]
		public int Cx
		{
			get
			{
				return this._cx;
			}
			set
			{
				this._cx = value;
			}
		}

		[global::ProtoBuf.ProtoMember(4, Name = "cy")]
		public int Cy
		{
			get
			{
				return this._cy;
			}
			set
			{
				this._cy = value;
			}
		}

		[global::ProtoBuf.ProtoMember(5)]
		public long currentHP
		{
			get
			{
				return this._currentHp;
			}
			set
			{
				this._currentHp = value;
			}
		}

		/// <summary>
		/// Keyed by int with an int value; protobuf-net reads it as a map field, and a repeated key
		/// in the message overwrites the earlier entry.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, Name = "mapHieuUng")]
		public global::System.Collections.Generic.Dictionary<int, int> mapHieuUngs
		{
			get
			{
				return this._mapHieuUngs;
			}
		}

		[global::ProtoBuf.ProtoMember(7)]
		public int typeClass
		{
			get
			{
				return this._typeClass;
			}
			set
			{
				this._typeClass = value;
			}
		}

		/// <summary>
		/// Kept beside currentHP so health can be shown as a fraction without looking up the
		/// definition.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8)]
		public long maxHp
		{
			get
			{
				return this._maxHp;
			}
			set
			{
				this._maxHp = value;
			}
		}

		/// <summary>
		/// The property name is spelled differently from its field; only the number 9 matters on
		/// the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9)]
		public bool unAcitve
		{
			get
			{
				return this._unActive;
			}
			set
			{
				this._unActive = value;
			}
		}

		[global::ProtoBuf.ProtoMember(10)]
		public int typeMove
		{
			get
			{
				return this._typeMove;
			}
			set
			{
				this._typeMove = value;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		private int _idInMap;
		private int _enemyId;
		private int _cx;
		private int _cy;
		private long _currentHp;
		private readonly global::System.Collections.Generic.Dictionary<int, int> _mapHieuUngs = new global::System.Collections.Generic.Dictionary<int, int>();
		private int _typeClass;
		private long _maxHp;
		private bool _unActive;
		private int _typeMove;
	
		// Not carried by this version's messages: stays at its default.
		public long IdPos { get; set; }
		// Not carried by this version's messages: stays at its default.
		public PositionPB PosTarget { get; set; } = new PositionPB();
		// Not carried by this version's messages: stays at its default.
		public int IdSkin { get; set; }
		// Not carried by this version's messages: stays at its default.
		public int Direction { get; set; }
		// Not carried by this version's messages: stays at its default.
		public float SizeSkill { get; set; }
		// Not carried by this version's messages: stays at its default.
		public int State { get; set; }
		// Not carried by this version's messages: stays at its default.
		public PBEnemyTP Tp { get; set; }
		// Not carried by this version's messages: stays at its default.
		public int LvCurrenHp { get; set; }
		// Not carried by this version's messages: stays at its default.
		public EnemyAttackPB NormalAtk { get; set; } = new EnemyAttackPB();
		// Not carried by this version's messages: stays at its default.
		public EnemyAttackPB Skill { get; set; }
		// Not carried by this version's messages: stays at its default.
		public bool AlwaysCrit { get; set; }
		// Not carried by this version's messages: stays at its default.
		public int IsOutsideMap { get; set; }
	}
}
