/*
 * Carries three strings under tags 1 to 3 as a protobuf-net message; System.ComponentModel is
 * imported for the DefaultValue attributes.
 */
using System.ComponentModel;
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class PBStringStringString : IExtensible
	{
		[ProtoMember(1, Name = "value1")]
		[DefaultValue(null)]
		public string Value1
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
		[DefaultValue(null)]
		public string Value2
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
		[DefaultValue(null)]
		public string Value3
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
		/// Unknown fields are kept in the extension data.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		public PBStringStringString()
		{
		}

		private IExtension __pbn__extensionData;

		private string _value1;

		private string _value2;

		private string _value3;
	}
}
