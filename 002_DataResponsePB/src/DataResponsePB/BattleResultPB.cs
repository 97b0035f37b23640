/*
 * Defines a protobuf-net message for a battle outcome: a type, a win flag, a list of gift items, a
 * guild coin amount and a time. Fields the serializer does not recognize are kept in the extension
 * slot.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class BattleResultPB : IExtensible
	{
		[ProtoMember(1, Name = "type", DataFormat = DataFormat.TwosComplement)]
		public int Type
		{
			get
			{
				return _type;
			}
			set
			{
				_type = value;
			}
		}

		[ProtoMember(2, Name = "win", DataFormat = DataFormat.TwosComplement)]
		public bool Win
		{
			get
			{
				return _win;
			}
			set
			{
				_win = value;
			}
		}

		/// <summary>
		/// The property has no setter, so on read protobuf-net appends gift items to the list the
		/// object already holds. An empty list writes no field 3 at all.
		/// </summary>
		[ProtoMember(3, Name = "listGift")]
		public List<GeneralItemPB> listGifts
		{
			get
			{
				return _listGifts;
			}
		}

		[ProtoMember(4, DataFormat = DataFormat.TwosComplement)]
		public int guildCoinGift
		{
			get
			{
				return _guildCoinGift;
			}
			set
			{
				_guildCoinGift = value;
			}
		}

		[ProtoMember(5, Name = "time", DataFormat = DataFormat.TwosComplement)]
		public int Time
		{
			get
			{
				return _time;
			}
			set
			{
				_time = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		public BattleResultPB()
		{
		}

		private IExtension __pbn__extensionData;

		private int _type;

		private bool _win;

		/// <summary>
		/// Readonly and created with the object, so listGifts is never null.
		/// </summary>
		private readonly List<GeneralItemPB> _listGifts = new List<GeneralItemPB>();

		private int _guildCoinGift;

		private int _time;
	}
}
