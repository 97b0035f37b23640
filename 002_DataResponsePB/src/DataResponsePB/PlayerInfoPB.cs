/*
 * Holds a player's id, names, token string and two long balances as a protobuf-net message. Each
 * property simply reads or writes its backing field, and unknown fields survive a round trip
 * through the extension object.
 */
using ProtoBuf;
using System.ComponentModel;
namespace DataResponsePB
{
	[ProtoContract]
	public class PlayerInfoPB : IExtensible
	{
		private IExtension __pbn__extensionData;

		private long _id;

		private string _displayName;

		private string _userName;

		private string _tokenUDP;

		private long _gold;

		private long _diamond;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		[ProtoMember(1, Name = "id")]
		public long Id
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

		/// <summary>
		/// Tags 2 to 4 have no Name, so their schema names follow the lower-case property names.
		/// Null strings are skipped when writing.
		/// </summary>
		[ProtoMember(2)]
		[DefaultValue(null)]
		public string displayName
		{
			get
			{
				return _displayName;
			}
			set
			{
				_displayName = value;
			}
		}

		[ProtoMember(3)]
		[DefaultValue(null)]
		public string userName
		{
			get
			{
				return _userName;
			}
			set
			{
				_userName = value;
			}
		}

		[ProtoMember(4)]
		[DefaultValue(null)]
		public string tokenUDP
		{
			get
			{
				return _tokenUDP;
			}
			set
			{
				_tokenUDP = value;
			}
		}

		/// <summary>
		/// Long values are encoded as varints, so a negative balance takes ten bytes on the wire.
		/// </summary>
		[ProtoMember(5, Name = "gold")]
		public long Gold
		{
			get
			{
				return _gold;
			}
			set
			{
				_gold = value;
			}
		}

		[ProtoMember(6, Name = "diamond")]
		public long Diamond
		{
			get
			{
				return _diamond;
			}
			set
			{
				_diamond = value;
			}
		}
	}
}
