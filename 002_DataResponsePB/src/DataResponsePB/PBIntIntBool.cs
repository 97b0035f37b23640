/*
 * Bundles two ints and a bool under tags 1 to 3 as a protobuf-net message with no logic of its
 * own.
 */
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class PBIntIntBool : IExtensible
	{
		/// <summary>
		/// Name sets the field name used in a generated schema, so the property name in code can
		/// differ from it without changing the wire data.
		/// </summary>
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
		public int Value2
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

		[ProtoMember(3, Name = "value3")]
		public bool Value3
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
		/// Fields beyond tag 3 are kept in the extension object across a round trip.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		public PBIntIntBool()
		{
		}

		private IExtension __pbn__extensionData;

		private int _value1;

		private int _value2;

		private bool _value3;
	}
}
