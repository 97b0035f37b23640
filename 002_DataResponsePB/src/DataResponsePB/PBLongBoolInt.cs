/*
 * Holds a long, a bool and an int under tags 1 to 3 as a protobuf-net message; the order of the
 * backing fields plays no part in encoding.
 */
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class PBLongBoolInt : IExtensible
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
		/// Tags 1 and 2 match PBLongBool, so bytes written for that message decode here with Value3
		/// left at 0.
		/// </summary>
		[ProtoMember(3, Name = "value3")]
		public int Value3
		{
			get
			{
				return _value3;
			}
			set
			{
				_value3 = value;
			}
		}

		/// <summary>
		/// Extra fields are kept in the extension data.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		public PBLongBoolInt()
		{
		}

		private IExtension __pbn__extensionData;

		private long _value1;

		private bool _value2;

		private int _value3;
	}
}
