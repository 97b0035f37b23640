/*
 * Protobuf-net message that wraps a single int-to-int map, sent as field 1.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class InfoShopPlayerPB : ProtoBuf.IExtensible
	{
		/// <summary>
		/// Readonly and exposed by a getter only, so the map is never null and deserialization
		/// fills this existing dictionary instead of assigning a new one.
		/// </summary>
		private readonly Dictionary<int, int> _mapInfoes = new Dictionary<int, int>();

		private ProtoBuf.IExtension __pbn__extensionData;

		[ProtoMember(1, Name = "mapInfo")]
		public Dictionary<int, int> mapInfoes
		{
			get
			{
				return _mapInfoes;
			}
		}

		public InfoShopPlayerPB()
		{
		}

		ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}
	}
}
