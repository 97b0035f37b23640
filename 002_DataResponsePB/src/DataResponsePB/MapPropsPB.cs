/*
 * Protobuf-net message holding a map of integer keys to long values under field 15; any other
 * incoming fields go to the extension slot instead of being lost.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class MapPropsPB : IExtensible
	{
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		[ProtoMember(15, Name = "dataProp")]
		public Dictionary<int, long> dataProps
		{
			get { return _dataProps; }
		}

		public MapPropsPB()
		{
		}

		private IExtension __pbn__extensionData;

		private readonly Dictionary<int, long> _dataProps = new Dictionary<int, long>();
	}
}
