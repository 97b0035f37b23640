/*
 * Describes an NPC question as a protobuf-net message: an NPC id, a notice string and two int
 * action values on tags 1 to 4, plus storage for unknown fields.
 */
using System.ComponentModel;
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class QuestionNpcPb : IExtensible
	{
		[ProtoMember(1)]
		public int npcId
		{
			get
			{
				return _npcId;
			}
			set
			{
				_npcId = value;
			}
		}

		[ProtoMember(2, Name = "notice")]
		[DefaultValue(null)]
		public string Notice
		{
			get
			{
				return _notice;
			}
			set
			{
				_notice = value;
			}
		}

		/// <summary>
		/// actionTrue has no Name, so its schema name is the property name, while tag 4 gives
		/// Actionfalse the lowercase name actionfalse.
		/// </summary>
		[ProtoMember(3)]
		public int actionTrue
		{
			get
			{
				return _actionTrue;
			}
			set
			{
				_actionTrue = value;
			}
		}

		[ProtoMember(4, Name = "actionfalse")]
		public int Actionfalse
		{
			get
			{
				return _actionFalse;
			}
			set
			{
				_actionFalse = value;
			}
		}

		/// <summary>
		/// Unknown fields are kept in the extension data.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		public QuestionNpcPb()
		{
		}

		private IExtension __pbn__extensionData;

		private int _npcId;

		private string _notice;

		private int _actionTrue;

		private int _actionFalse;
	}
}
