/*
 * Protobuf-net message describing a two-sided trade. Each side has a long player id, a list of
 * EquipPB, an int-to-long map and a bool lock flag. Side 1 and side 2 are paired by name suffix:
 * fields 1/2, 3/4, 5/6 and 7/8.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class TradeDataPB : ProtoBuf.IExtensible
	{
		private long _player1;

		private long _player2;

		/// <summary>
		/// All four collections are readonly and created up front, so they are never null and
		/// deserialization adds to them in place.
		/// </summary>
		private readonly List<EquipPB> _listEquip1s = new List<EquipPB>();

		private readonly List<EquipPB> _listEquip2s = new List<EquipPB>();

		private readonly Dictionary<int, long> _mapVatPham1s = new Dictionary<int, long>();

		private readonly Dictionary<int, long> _mapVatPham2s = new Dictionary<int, long>();

		private bool _player1Lock;

		private bool _player2Lock;

		private ProtoBuf.IExtension __pbn__extensionData;

		[ProtoMember(1, Name = "player1")]
		public long Player1
		{
			get
			{
				return _player1;
			}
			set
			{
				_player1 = value;
			}
		}

		[ProtoMember(2, Name = "player2")]
		public long Player2
		{
			get
			{
				return _player2;
			}
			set
			{
				_player2 = value;
			}
		}

		/// <summary>
		/// Each EquipPB is written as its own length-delimited entry under field 3, since repeated
		/// messages cannot be packed.
		/// </summary>
		[ProtoMember(3, Name = "listEquip1")]
		public List<EquipPB> listEquip1s
		{
			get
			{
				return _listEquip1s;
			}
		}

		[ProtoMember(4, Name = "listEquip2")]
		public List<EquipPB> listEquip2s
		{
			get
			{
				return _listEquip2s;
			}
		}

		/// <summary>
		/// Serialized as repeated key/value entries under field 5; side 2 uses field 6 with the
		/// same shape.
		/// </summary>
		[ProtoMember(5, Name = "mapVatPham1")]
		public Dictionary<int, long> mapVatPham1s
		{
			get
			{
				return _mapVatPham1s;
			}
		}

		[ProtoMember(6, Name = "mapVatPham2")]
		public Dictionary<int, long> mapVatPham2s
		{
			get
			{
				return _mapVatPham2s;
			}
		}

		/// <summary>
		/// The lock flags are independent bools; this class does not tie them to the lists or maps.
		/// </summary>
		[ProtoMember(7)]
		public bool player1Lock
		{
			get
			{
				return _player1Lock;
			}
			set
			{
				_player1Lock = value;
			}
		}

		[ProtoMember(8)]
		public bool player2Lock
		{
			get
			{
				return _player2Lock;
			}
			set
			{
				_player2Lock = value;
			}
		}

		public TradeDataPB()
		{
		}

		ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}
	}
}
