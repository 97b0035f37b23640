using System.ComponentModel;
using ProtoBuf;

namespace DataResponsePB
{
	/// <summary>
	/// Shared entry type reused by the friend, character and team lists, so any tag change affects
	/// all of them.
	/// </summary>
	[ProtoContract]
	public class InfoCharacterPB : IExtensible
	{
		[ProtoMember(1)]
		public long playerId
		{
			get
			{
				return this._playerId;
			}
			set
			{
				this._playerId = value;
			}
		}

		[ProtoMember(2, Name = "character")]
		public int Character
		{
			get
			{
				return this._character;
			}
			set
			{
				this._character = value;
			}
		}

		[ProtoMember(3)]
		public int skinId
		{
			get
			{
				return this._skinId;
			}
			set
			{
				this._skinId = value;
			}
		}

		[ProtoMember(4, Name = "online")]
		public bool Online
		{
			get
			{
				return this._online;
			}
			set
			{
				this._online = value;
			}
		}

		/// <summary>
		/// Null default means an absent name stays null rather than empty; callers must handle
		/// null.
		/// </summary>
		[DefaultValue(null)]
		[ProtoMember(5, Name = "name")]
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

		/// <summary>
		/// An absent guild name also stays null, so a player with no guild reads as null.
		/// </summary>
		[DefaultValue(null)]
		[ProtoMember(6)]
		public string guildName
		{
			get
			{
				return this._guildName;
			}
			set
			{
				this._guildName = value;
			}
		}

		[ProtoMember(7, Name = "level")]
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
		/// Tag 8 is an int and tag 9 a long; changing either type breaks decoding of existing
		/// replies.
		/// </summary>
		[ProtoMember(8, Name = "value1")]
		public int Value1
		{
			get
			{
				return this._value1;
			}
			set
			{
				this._value1 = value;
			}
		}

		[ProtoMember(9, Name = "value2")]
		public long Value2
		{
			get
			{
				return this._value2;
			}
			set
			{
				this._value2 = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		private IExtension __pbn__extensionData;
		
		private long _playerId;
		
		private int _character;
		
		private int _skinId;
		
		private bool _online;
		
		private string _name;
		
		private string _guildName;
		
		private int _level;
		
		private int _value1;
		
		private long _value2;
	
		// Not carried by this version's messages: stays at its default.
		public int Avatar { get; set; }

		// Not carried by this version's messages: stays at its default.
		/// <summary>The member's guild rank (a ChucVuGiaToc value).</summary>
		public int Type { get; set; }


		// Not carried by this version's messages: stays at its default.

		/// <summary>
		/// The friend rows' status, read from Online (this version carries no Inactive state).
		/// </summary>
		public OnlineStatus OnlineStatus => Online ? OnlineStatus.Online : OnlineStatus.Offline;
		// Not carried by this version's messages: stays at its default.
		public int GuildPosition { get; set; }

		// Not carried by this version's messages: stays at its default.
		public int Class { get; set; }
		// Not carried by this version's messages: stays at its default.
		public long idMater { get; set; }
		// Not carried by this version's messages: stays at its default.
		public bool IsLocalPlayer { get; set; }
		// Not carried by this version's messages: stays at its default.
		public long CurrentHp { get; set; }
		// Not carried by this version's messages: stays at its default.
		public long MaxHp { get; set; }
		// Not carried by this version's messages: stays at its default.
		public long IdShow { get; set; }
	}
}
