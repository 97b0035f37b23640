/*
 * Pairs an int on tag 1 with a bool on tag 2 as a protobuf-net message and keeps unknown fields
 * across round trips.
 */
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class PBIntBool : IExtensible
	{
		[ProtoMember(1, Name = "value1")]
		public int Value1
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
		/// Unknown tags are kept in the extension object.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			// Passing the field by ref lets the helper create the store the first time it is
			// needed when createIfMissing is true.
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		public PBIntBool()
		{
		}

		private IExtension __pbn__extensionData;

		private int _value1;

		private bool _value2;
	}
}
