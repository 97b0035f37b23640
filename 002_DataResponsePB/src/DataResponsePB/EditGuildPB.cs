/*
 * Carries a guild's editable settings as a protobuf-net message. The name, slogan, open flag,
 * required level and flag id sit in fields 1 to 5, and unknown fields are kept so they survive a
 * round trip.
 */
using System.ComponentModel;
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class EditGuildPB : IExtensible
	{
		private IExtension __pbn__extensionData;

		private string _name;

		private string _slogan;

		private bool _open;

		private int _levelRequire;

		private int _flagId;

		[ProtoMember(1, Name = "name")]
		[DefaultValue(null)]
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		[ProtoMember(2, Name = "slogan")]
		[DefaultValue(null)]
		public string Slogan
		{
			get { return _slogan; }
			set { _slogan = value; }
		}

		[ProtoMember(3, Name = "open")]
		public bool Open
		{
			get { return _open; }
			set { _open = value; }
		}

		/// <summary>
		/// Fields 4 and 5 set no Name, so protobuf-net uses the member names levelRequire and
		/// flagId as the field names.
		/// </summary>
		[ProtoMember(4)]
		public int levelRequire
		{
			get { return _levelRequire; }
			set { _levelRequire = value; }
		}

		[ProtoMember(5)]
		public int flagId
		{
			get { return _flagId; }
			set { _flagId = value; }
		}

		/// <summary>
		/// Unknown fields are kept in the extension data.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}
	}
}
