/*
 * Carries the result of raising an equipment item's star level: a success flag, the item's id and
 * star, and three long balances, mapped to protobuf tags 1 to 6 through protobuf-net. Each
 * property only reads and writes its backing field, so a decoded message leaves any absent field
 * at zero or false.
 */
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class EquipUpstarResponsePB : IExtensible 
	{
		[ProtoMember(1, Name = "success")]
		public bool Success
		{
			get
			{
				return this._success;
			}
			set
			{
				this._success = value;
			}
		}

		[ProtoMember(2)]
		public long equipId
		{
			get
			{
				return this._equipId;
			}
			set
			{
				this._equipId = value;
			}
		}

		[ProtoMember(3, Name = "star")]
		public int Star
		{
			get
			{
				return this._star;
			}
			set
			{
				this._star = value;
			}
		}

		[ProtoMember(4, Name = "ryo")]
		public long Ryo
		{
			get
			{
				return this._ryo;
			}
			set
			{
				this._ryo = value;
			}
		}

		[ProtoMember(5, Name = "diamond")]
		public long Diamond
		{
			get
			{
				return this._diamond;
			}
			set
			{
				this._diamond = value;
			}
		}

		[ProtoMember(6)]
		public long phaLe
		{
			get
			{
				return this._phaLe;
			}
			set
			{
				this._phaLe = value;
			}
		}

		/// <summary>
		/// Unknown fields are kept in the extension data.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			// protobuf-net creates the extension store only when createIfMissing is true, so a
			// message with no unknown tags never allocates one.
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		private IExtension __pbn__extensionData;
		
		private bool _success;
		
		private long _equipId;
		
		private int _star;
		
		private long _ryo;
		
		private long _diamond;
		
		private long _phaLe;
	}
}
