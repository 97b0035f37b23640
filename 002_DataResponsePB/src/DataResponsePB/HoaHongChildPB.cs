using System;
using System.ComponentModel;
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	[Serializable]
	public class HoaHongChildPB : IExtensible
	{
		private long _id;

		private IExtension __pbn__extensionData;

		/// <summary>
		/// The tag numbers, not these property names, must match the server's schema.
		/// </summary>
		[ProtoMember(1, Name = "id")]
		public long Id
		{
			get
			{
				return _id;
			}
			set
			{
				_id = value;
			}
		}

		private string _nameMain;

		/// <summary>
		/// A null name counts as the default, so it is left out when serializing.
		/// </summary>
		[ProtoMember(2)]
		[DefaultValue(null)]
		public string nameMain
		{
			get
			{
				return _nameMain;
			}
			set
			{
				_nameMain = value;
			}
		}

		private long _value;

		[ProtoMember(3, Name = "value")]
		public long Value
		{
			get
			{
				return _value;
			}
			set
			{
				_value = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return default(IExtension);
		}

		/// <summary>
		/// When the commission expires; the list is sorted by it.
		/// </summary>
		public long expireTime2 { get; set; } // Not carried by this version's messages: stays at its default.
	}
}
