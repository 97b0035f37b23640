/*
 * Wraps a list of BattleDropItemPB entries as repeated field 1, so several drops travel in one
 * message.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class ListDropItemPB : IExtensible
	{
		[ProtoMember(1, Name = "listDrop")]
		public List<BattleDropItemPB> listDrops
		{
			get
			{
				return _listDrops;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		public ListDropItemPB()
		{
		}

		private IExtension __pbn__extensionData;

		/// <summary>
		/// Readonly and built with the object, so it is never null and is filled in place on read.
		/// </summary>
		private readonly List<BattleDropItemPB> _listDrops = new List<BattleDropItemPB>();
	}
}
