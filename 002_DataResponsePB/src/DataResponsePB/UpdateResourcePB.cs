/*
 * Protobuf-net message with two integer-to-long maps as fields 1 and 2.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class UpdateResourcePB : IExtensible
	{
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		[ProtoMember(1, Name = "resources")]
		public Dictionary<int, long> Resources
		{
			get { return _resources; }
		}

		/// <summary>
		/// Like Resources, this dictionary exists from construction and is filled in place when
		/// read, so a message without field 2 leaves it empty rather than null.
		/// </summary>
		[ProtoMember(2, Name = "resourcesBox")]
		public Dictionary<int, long> resourcesBoxs
		{
			get { return _resourcesBoxs; }
		}

		public UpdateResourcePB()
		{
		}

		private IExtension __pbn__extensionData;

		private readonly Dictionary<int, long> _resources = new Dictionary<int, long>();

		private readonly Dictionary<int, long> _resourcesBoxs = new Dictionary<int, long>();
	}
}
