/*
 * Returns a success flag (tag 1) and an int-to-long map (tag 2), which protobuf-net encodes as
 * repeated key/value entries.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class UpgradeDaTrangBiResponsePB : IExtensible
	{
		[ProtoMember(1, Name = "success")]
		public bool Success
		{
			get
			{
				return this._success;
			}
			set
			{
				this._success = value;
			}
		}

		[ProtoMember(2, Name = "resources")]
		public Dictionary<int, long> Resources
		{
			get
			{
				return this._resources;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		private IExtension __pbn__extensionData;
		
		private bool _success;
		
		/// <summary>
		/// Exists from construction and has no setter, so decoding fills it in place and an absent
		/// map leaves it empty.
		/// </summary>
		private readonly Dictionary<int, long> _resources = new Dictionary<int, long>();
	}
}
