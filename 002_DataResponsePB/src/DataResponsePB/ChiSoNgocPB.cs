/*
 * Defines a protobuf-net message of five scalar fields, tags 1 to 5: a long equipId followed by
 * four ints. Each is a plain get/set property over a backing field with no validation, so any
 * value, negative ones included, is stored and sent exactly as given.
 */
namespace DataResponsePB
{
	[global::ProtoBuf.ProtoContract]
	public class ChiSoNgocPB : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension __pbn__extensionData;

		private long _equipId;

		private int _ngocInfo;

		private int _typeBuff;

		private int _valueBuff;

		private int _levelNgoc;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		[global::ProtoBuf.ProtoMember(1)]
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

		[global::ProtoBuf.ProtoMember(2)]
		public int ngocInfo
		{
			get
			{
				return this._ngocInfo;
			}
			set
			{
				this._ngocInfo = value;
			}
		}

		[global::ProtoBuf.ProtoMember(3)]
		public int typeBuff
		{
			get
			{
				return this._typeBuff;
			}
			set
			{
				this._typeBuff = value;
			}
		}

		[global::ProtoBuf.ProtoMember(4)]
		public int valueBuff
		{
			get
			{
				return this._valueBuff;
			}
			set
			{
				this._valueBuff = value;
			}
		}

		[global::ProtoBuf.ProtoMember(5)]
		public int levelNgoc
		{
			get
			{
				return this._levelNgoc;
			}
			set
			{
				this._levelNgoc = value;
			}
		}

		/// <summary>
		/// There are no collections to allocate, so every field starts at zero; a deserialized
		/// message also keeps zero for any tag absent from the wire.
		/// </summary>
		public ChiSoNgocPB()
		{
		}
	}
}
