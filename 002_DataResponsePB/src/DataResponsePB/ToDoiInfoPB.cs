/*
 * Describes a masterId together with a list of InfoCharacterPB rows and a lock flag, under tags 1
 * to 3. protobuf-net decodes each one into its backing field.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class ToDoiInfoPB : IExtensible
	{
		[ProtoMember(1)]
		public long masterId
		{
			get
			{
				return this._masterId;
			}
			set
			{
				this._masterId = value;
			}
		}

		[ProtoMember(2, Name = "friends")]
		public List<InfoCharacterPB> Friends
		{
			get
			{
				return this._friends;
			}
		}

		[ProtoMember(3, Name = "lock")]
		public bool Lock
		{
			get
			{
				return this._lock;
			}
			set
			{
				this._lock = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		private IExtension __pbn__extensionData;
		
		private long _masterId;
		
		/// <summary>
		/// Readonly and created up front, so rows decoded from tag 2 are appended to this instance
		/// and Friends is never null.
		/// </summary>
		private readonly List<InfoCharacterPB> _friends = new List<InfoCharacterPB>();
		
		private bool _lock;
	}
}
