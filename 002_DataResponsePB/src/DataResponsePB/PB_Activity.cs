/*
 * Defines three protobuf-net messages. ResultVongQuayPB has two int counters and a list of
 * GeneralItemPB, ListGiftItemPB wraps only a list of GeneralItemPB, and GeneralItemPB has an int
 * infoId, two longs and two ints. Both containers own their GeneralItemPB list through a readonly
 * field created in the constructor, so deserialization appends to it. Properties without a
 * ProtoMember attribute on ListGiftItemPB and GeneralItemPB are ignored by the serializer.
 */
namespace DataResponsePB
{
	[global::ProtoBuf.ProtoContract]
	public class ResultVongQuayPB : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Stores wire fields with unknown tags so a decode and re-encode keeps them; it is created
		/// only when GetExtensionObject asks with createIfMissing true.
		/// </summary>
		private global::ProtoBuf.IExtension __pbn__extensionData;

		private int _numberQuay;

		private int _numberNoHu;

		private readonly global::System.Collections.Generic.List<GeneralItemPB> _listGift;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		[global::ProtoBuf.ProtoMember(1)]
		public int numberQuay
		{
			get
			{
				return this._numberQuay;
			}
			set
			{
				this._numberQuay = value;
			}
		}

		[global::ProtoBuf.ProtoMember(2)]
		public int numberNoHu
		{
			get
			{
				return this._numberNoHu;
			}
			set
			{
				this._numberNoHu = value;
			}
		}

		/// <summary>
		/// This tag 3 and tag 1 in ListGiftItemPB both carry the name listGift, but the binary
		/// format matches on the tag number, not the name.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, Name = "listGift")]
		public global::System.Collections.Generic.List<GeneralItemPB> listGifts
		{
			get
			{
				return this._listGift;
			}
		}

		public ResultVongQuayPB()
		{
			this._listGift = new global::System.Collections.Generic.List<GeneralItemPB>();
		}
	}

	[global::ProtoBuf.ProtoContract]
	public class ListGiftItemPB : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension __pbn__extensionData;

		/// <summary>
		/// Readonly and assigned once in the constructor, so callers add gifts to this instance and
		/// cannot swap in another list.
		/// </summary>
		private readonly global::System.Collections.Generic.List<GeneralItemPB> _listGift;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		[global::ProtoBuf.ProtoMember(1, Name = "listGift")]
		public global::System.Collections.Generic.List<GeneralItemPB> listGifts
		{
			get
			{
				return this._listGift;
			}
		}

		// Not carried by this version's messages: stays at its default (empty).
		public global::System.Collections.Generic.List<EquipPB> Equip_Items { get; } = new global::System.Collections.Generic.List<EquipPB>();
		// Not carried by this version's messages: stays at its default (empty).
		public global::System.Collections.Generic.List<DeTuPB> Detu_Items { get; } = new global::System.Collections.Generic.List<DeTuPB>();

		public ListGiftItemPB()
		{
			this._listGift = new global::System.Collections.Generic.List<GeneralItemPB>();
		}
	}

	[global::ProtoBuf.ProtoContract]
	public class GeneralItemPB : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension __pbn__extensionData;

		private int _infoId;

		private long _number;

		private long _time;

		private int _level;

		private int _quality;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		[global::ProtoBuf.ProtoMember(1)]
		public int infoId
		{
			get
			{
				return this._infoId;
			}
			set
			{
				this._infoId = value;
			}
		}

		/// <summary>
		/// Number and Time are longs while infoId, Level and Quality are ints; changing a member's
		/// type or tag breaks decoding of data written with the earlier layout.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name = "number")]
		public long Number
		{
			get
			{
				return this._number;
			}
			set
			{
				this._number = value;
			}
		}

		[global::ProtoBuf.ProtoMember(3, Name = "time")]
		public long Time
		{
			get
			{
				return this._time;
			}
			set
			{
				this._time = value;
			}
		}

		[global::ProtoBuf.ProtoMember(4, Name = "level")]
		public int Level
		{
			get
			{
				return this._level;
			}
			set
			{
				this._level = value;
			}
		}

		[global::ProtoBuf.ProtoMember(5, Name = "quality")]
		public int Quality
		{
			get
			{
				return this._quality;
			}
			set
			{
				this._quality = value;
			}
		}

		// Not carried by this version's messages: stays at its default.
		public long Theitemid { get; set; }

		/// <summary>
		/// Every field starts at zero, which is also the value kept for any tag absent from
		/// incoming data.
		/// </summary>
		public GeneralItemPB()
		{
		}
	}
}
