/*
 * Carries a friend list under tag 1 and two counters under tags 2 and 3. The list is readonly and
 * filled in place when decoded, while the counters stay zero when absent.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class MyFriendPB : IExtensible
	{
		[ProtoMember(1, Name = "friends")]
		public List<InfoCharacterPB> Friends
		{
			get
			{
				return this._friends;
			}
		}

		[ProtoMember(2)]
		public int numberAddFriend
		{
			get
			{
				return this._numberAddFriend;
			}
			set
			{
				this._numberAddFriend = value;
			}
		}

		[ProtoMember(3)]
		public int numberInvite
		{
			get
			{
				return this._numberInvite;
			}
			set
			{
				this._numberInvite = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		private IExtension __pbn__extensionData;
		
		/// <summary>
		/// Created with the object, so Friends is never null. listFriendReqs has no initializer and
		/// reads null until code assigns it.
		/// </summary>
		private readonly List<InfoCharacterPB> _friends = new List<InfoCharacterPB>();
		
		private int _numberAddFriend;
		
		private int _numberInvite;

		// Not carried by this version's messages: stays at its default.
		public List<InfoCharacterPB> listFriendReqs { get; set; }
	}
}
