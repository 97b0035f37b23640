using System.Collections.Generic;
using ProtoBuf;

namespace DataResponsePB
{
	/// <summary>
	/// A player's full bag; collections are get-only so decoding fills them in place and an empty
	/// bag yields empty, non-null containers.
	/// </summary>
	[ProtoContract]
	public class BagPB : IExtensible
	{
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		[ProtoMember(1)]
		public long playerId { get; set; }

		[ProtoMember(2, Name = "equips")]
		public List<EquipPB> Equips
		{
			get { return _equips; }
		}

		[ProtoMember(3, Name = "resources")]
		public Dictionary<int, long> Resources
		{
			get { return _resources; }
		}

		/// <summary>
		/// Separate map from Resources with the same int-to-long shape; the two must not be merged.
		/// </summary>
		[ProtoMember(4, Name = "resourcesBox")]
		public Dictionary<int, long> resourcesBoxs
		{
			get { return _resourcesBoxs; }
		}

		[ProtoMember(5)]
		public int maxSlotHanhTrang { get; set; }

		[ProtoMember(6)]
		public int maxSlotRuongDo { get; set; }

		[ProtoMember(7)]
		public int kickBoType { get; set; }

		/// <summary>
		/// Packed encoding sends all ints in one length-delimited block; the array stays null when
		/// no values arrive.
		/// </summary>
		[ProtoMember(8, Name = "listCollection", IsPacked = true)]
		public int[] listCollections { get; set; }

		[ProtoMember(9, Name = "galleryInfo")]
		public List<GalleryPB> galleryInfoes
		{
			get { return _galleryInfoes; }
		}

		public BagPB()
		{
		}

		private IExtension __pbn__extensionData;

		private readonly List<EquipPB> _equips = new List<EquipPB>();

		private readonly Dictionary<int, long> _resources = new Dictionary<int, long>();

		private readonly Dictionary<int, long> _resourcesBoxs = new Dictionary<int, long>();

		private readonly List<GalleryPB> _galleryInfoes = new List<GalleryPB>();

		// Not carried by this version's messages: stays at its default.
		public long gold { get; set; }
		// Not carried by this version's messages: stays at its default.
		public long silver { get; set; }
		// Not carried by this version's messages: stays at its default.
		public long diamond { get; set; }
		// Not carried by this version's messages: stays at its default.
		public long diem_nang_dong { get; set; }
		// Not carried by this version's messages: stays at its default.
		public long kimCuongDo { get; set; }
		// Not carried by this version's messages: stays at its default (empty, like the other lists).
		public List<EquipPB> items_box { get; } = new List<EquipPB>();
		// Not carried by this version's messages: stays at its default.
		public List<ResourceStatePB> resource { get; set; }
		// Not carried by this version's messages: stays at its default.
		public GalleryPB gallery { get; set; }
	}

	/// <summary>
	/// A counted resource in one storage state, as MyInventory.AddResouce takes it. Not carried by
	/// this version's messages.
	/// </summary>
	public class ResourceStatePB
	{
		public ItemState state { get; set; }

		public int type { get; set; }

		public long value { get; set; }
	}
}
