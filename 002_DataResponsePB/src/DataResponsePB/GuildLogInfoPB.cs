using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class GuildLogInfoPB : IExtensible
	{
		private IExtension __pbn__extensionData;

		private int _type;

		private string _time;

		private readonly List<string> _dataLogs = new List<string>();

		private int _memberType;

		/// <summary>
		/// Type and memberType are raw integers whose meanings are not defined here.
		/// </summary>
		[ProtoMember(1, Name = "type")]
		public int Type
		{
			get { return _type; }
			set { _type = value; }
		}

		/// <summary>
		/// Time arrives as text, not a timestamp; null when the field is absent.
		/// </summary>
		[ProtoMember(2, Name = "time")]
		[DefaultValue(null)]
		public string Time
		{
			get { return _time; }
			set { _time = value; }
		}

		/// <summary>
		/// Repeated strings keep wire order; the list is never null.
		/// </summary>
		[ProtoMember(3, Name = "dataLog")]
		public List<string> dataLogs
		{
			get { return _dataLogs; }
		}

		[ProtoMember(4)]
		public int memberType
		{
			get { return _memberType; }
			set { _memberType = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		// Not carried by this version's messages: stays at its default.
		public GuildLogData Data { get; set; } = new GuildLogData();
		// Not carried by this version's messages: stays at its default.
		public long CreateTime { get; set; }
	}
}

namespace DataResponsePB
{
	/// <summary>
	/// The payload of a guild log entry (its fields as JSON text), which the log row decodes by the
	/// entry's type. Not carried by this version's messages: stays empty.
	/// </summary>
	public class GuildLogData
	{
		public byte[] bytes = new byte[0];

		public byte[] ToByteArray()
		{
			return bytes;
		}
	}
}
