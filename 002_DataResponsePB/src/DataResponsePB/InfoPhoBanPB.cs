using ProtoBuf;
using System.ComponentModel;

namespace DataResponsePB
{
	[ProtoContract]
	public class InfoPhoBanPB : IExtensible
	{
		/// <summary>
		/// Unknown fields are kept in the extension data.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		/// <summary>
		/// Tag numbers, not property names, define the wire format; changing or reusing a number
		/// breaks decoding of existing server messages.
		/// </summary>
		[ProtoMember(1)]
		public int battleType { get; set; }

		[ProtoMember(2, Name = "point")]
		public int Point { get; set; }

		[ProtoMember(3, Name = "state")]
		public int State { get; set; }

		[ProtoMember(4)]
		public long timeRemain { get; set; }

		[ProtoMember(5, Name = "level")]
		public int Level { get; set; }

		[ProtoMember(6)]
		public int numberPlayed { get; set; }

		[ProtoMember(7)]
		public int numberPlayer { get; set; }

		[ProtoMember(8)]
		[DefaultValue(null)]
		public string killerPre { get; set; }

		[ProtoMember(9)]
		[DefaultValue(null)]
		public string top1Damge { get; set; }

		// Not carried by this version's messages: stays at its default.
		public int reward { get; set; }
		// Not carried by this version's messages: stays at its default.
		public long quantity { get; set; }

		private IExtension __pbn__extensionData;

		// Not carried by this version's messages: stays at its default.
		// Not carried by this version's messages: stays at its default.
	}
}
