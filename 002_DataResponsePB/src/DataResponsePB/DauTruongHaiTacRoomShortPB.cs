/*
 * Describes one room summary as a protobuf-net message with an int id, a long amount, three
 * optional strings and an int state, each a plain backing-field property.
 */
using ProtoBuf;
using System.ComponentModel;
namespace DataResponsePB
{
	[ProtoContract]
	public class DauTruongHaiTacRoomShortPB : IExtensible
	{
		private IExtension __pbn__extensionData;

		private int _id;

		private long _mucCuoc;

		private string _master1;

		private string _master2;

		private string _avatar;

		private int _state;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}

		[ProtoMember(1, Name = "id")]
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

		/// <summary>
		/// No Name is given here, so the schema name comes from the property name, mucCuoc.
		/// </summary>
		[ProtoMember(2)]
		public long mucCuoc
		{
			get
			{
				return _mucCuoc;
			}
			set
			{
				_mucCuoc = value;
			}
		}

		/// <summary>
		/// DefaultValue(null) means a null string is left off the wire and reads back as null.
		/// </summary>
		[ProtoMember(3, Name = "master1")]
		[DefaultValue(null)]
		public string Master1
		{
			get
			{
				return _master1;
			}
			set
			{
				_master1 = value;
			}
		}

		[ProtoMember(4, Name = "master2")]
		[DefaultValue(null)]
		public string Master2
		{
			get
			{
				return _master2;
			}
			set
			{
				_master2 = value;
			}
		}

		[ProtoMember(5, Name = "avatar")]
		[DefaultValue(null)]
		public string Avatar
		{
			get
			{
				return _avatar;
			}
			set
			{
				_avatar = value;
			}
		}

		/// <summary>
		/// Zero is the implicit default, so a state of 0 is omitted and an absent field reads back
		/// as 0.
		/// </summary>
		[ProtoMember(6, Name = "state")]
		public int State
		{
			get
			{
				return _state;
			}
			set
			{
				_state = value;
			}
		}
	}
}
