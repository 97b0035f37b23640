/*
 * Defines a protobuf-net message with a current PhuBan id, a use count and a received-gift flag.
 * Unknown fields are kept in the extension slot.
 */
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class PhuBanDataPB : IExtensible
	{
		[ProtoMember(1, DataFormat = DataFormat.TwosComplement)]
		public int currentPhuBanId
		{
			get
			{
				return _currentPhuBanId;
			}
			set
			{
				_currentPhuBanId = value;
			}
		}

		/// <summary>
		/// No DataFormat is set here; for an int the default is the same plain varint that
		/// TwosComplement gives field 1.
		/// </summary>
		[ProtoMember(2)]
		public int numberUsed
		{
			get
			{
				return _numberUsed;
			}
			set
			{
				_numberUsed = value;
			}
		}

		[ProtoMember(3)]
		public bool receivedGift
		{
			get
			{
				return _receivedGift;
			}
			set
			{
				_receivedGift = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		public PhuBanDataPB()
		{
		}

		private IExtension __pbn__extensionData;

		private int _currentPhuBanId;

		private int _numberUsed;

		private bool _receivedGift;
	}
}
