namespace DataResponsePB
{
	/// <summary>
	/// Monster definition as sent by the server. Field numbers, not property names, identify each
	/// value on the wire, so renumbering a member breaks reading existing messages.
	/// </summary>
	[global::ProtoBuf.ProtoContract()]
	public class EnemyInfoPB : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension __pbn__extensionData;
		[global::ProtoBuf.ProtoMember(1, Name = "id")]
		public int Id
		{
			get
			{
				return this._id;
			}
			set
			{
				this._id = value;
			}
		}

		[global::ProtoBuf.ProtoMember(2)]
		public int spinId
		{
			get
			{
				return this._spinId;
			}
			set
			{
				this._spinId = value;
			}
		}

		/// <summary>
		/// The wire name stays "type" whatever the property is called; protobuf-net matches on the
		/// number 3.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, Name = "type")]
		public int Type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}

		/// <summary>
		/// Hp and Damage are 64-bit so large values do not overflow; a field absent from the
		/// message leaves 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, Name = "hp")]
		public long Hp
		{
			get
			{
				return this._hp;
			}
			set
			{
				this._hp = value;
			}
		}

		[global::ProtoBuf.ProtoMember(5, Name = "damage")]
		public long Damage
		{
			get
			{
				return this._damage;
			}
			set
			{
				this._damage = value;
			}
		}

		[global::ProtoBuf.ProtoMember(6, Name = "name")]
		[global::System.ComponentModel.DefaultValue(null)]
		public string Name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}

		[global::ProtoBuf.ProtoMember(7, Name = "level")]
		public int Level
		{
			get
			{
				return this._level;
			}
			set
			{
				this._level = value;
			}
		}

		/// <summary>
		/// Unknown fields are kept in the extension data.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		private int _id;
		private int _spinId;
		private int _type;
		private long _hp;
		private long _damage;
		private string _name;
		private int _level;
	
		// Not carried by this version's messages: stays at its default.
		public float PercentScaleSpeedAtk { get; set; }
		// Not carried by this version's messages: stays at its default.
		public int VoiceType { get; set; }
		// Not carried by this version's messages: stays at its default.
		public bool IsTrap { get; set; }
		// Not carried by this version's messages: stays at its default.
		public int Tier { get; set; }
	}
}
