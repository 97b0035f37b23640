/*
 * Wraps guild info responses as one protobuf-net message. Field 1 repeats, so each decoded entry
 * is appended to the list, which is created once and never replaced.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class ListGuildInfoPB : IExtensible
	{
		private IExtension __pbn__extensionData;

		private readonly List<GuildInfoPBResponse> _listGuilds = new List<GuildInfoPBResponse>();

		[ProtoMember(1, Name = "listGuild")]
		public List<GuildInfoPBResponse> listGuilds
		{
			get { return _listGuilds; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}
	}
}
