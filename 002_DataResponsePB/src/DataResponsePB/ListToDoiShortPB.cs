using System.Collections.Generic;
using ProtoBuf;

namespace DataResponsePB
{
	/// <summary>
	/// Wire name "listData" differs from the member name; the server matches on tag 1.
	/// </summary>
	[ProtoContract]
	public class ListToDoiShortPB : IExtensible
	{
		[ProtoMember(1, Name = "listData")]
		public List<ToDoiShortPB> listDatas
		{
			get
			{
				return this._listDatas;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		private IExtension __pbn__extensionData;
		
		private readonly List<ToDoiShortPB> _listDatas = new List<ToDoiShortPB>();
	}
}
