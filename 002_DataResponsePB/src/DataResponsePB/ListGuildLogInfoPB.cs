/*
 * Wraps guild log entries as one protobuf-net message. Field 1 repeats, so each decoded entry is
 * appended to the list, which is created once and never replaced.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class ListGuildLogInfoPB : IExtensible
	{
		private IExtension __pbn__extensionData;

		private readonly List<GuildLogInfoPB> _listGuildLogs = new List<GuildLogInfoPB>();

		[ProtoMember(1, Name = "listGuildLog")]
		public List<GuildLogInfoPB> listGuildLogs
		{
			get { return _listGuildLogs; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}
	}
}
