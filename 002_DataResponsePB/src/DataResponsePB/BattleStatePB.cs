/*
 * Protobuf-net message carrying four integer battle fields and an optional map name, each bound to
 * a fixed field number on the wire.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace DataResponsePB
{
	[ProtoContract]
	public class BattleStatePB : IExtensible
	{
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			// Creates the store for unrecognized fields only when asked, so fields read from the
			// wire survive being written back out.
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		[ProtoMember(1)]
		public int typeBattle { get; set; }

		[ProtoMember(2, Name = "state")]
		public int State { get; set; }

		[ProtoMember(3, Name = "time")]
		public int Time { get; set; }

		[ProtoMember(4, Name = "type")]
		public int Type { get; set; }

		[ProtoMember(5)]
		[DefaultValue(null)]
		public string nameMap { get; set; }

		private IExtension __pbn__extensionData;
	}
}
