/*
 * Pairs a 64-bit value on tag 1 with a bool on tag 2 as a protobuf-net message, otherwise shaped
 * like PBIntBool.
 */
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class PBLongBool : IExtensible
	{
		[ProtoMember(1, Name = "value1")]
		public long Value1
		{
			get
			{
				return _value1;
			}
			set
			{
				_value1 = value;
			}
		}

		[ProtoMember(2, Name = "value2")]
		public bool Value2
		{
			get
			{
				return _value2;
			}
			set
			{
				_value2 = value;
			}
		}

		/// <summary>
		/// Unknown fields are kept in the extension data.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			// With createIfMissing false and nothing stored yet, the helper returns null rather
			// than allocating a store.
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		public PBLongBool()
		{
		}

		private IExtension __pbn__extensionData;

		private long _value1;

		private bool _value2;
	}
}
