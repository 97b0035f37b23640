/*
 * Pairs an id with a map from integer keys to long values as a protobuf-net contract.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace DataResponsePB {
	[global::ProtoBuf.ProtoContractAttribute()]
	public class PropsInfoPB : global::ProtoBuf.IExtensible {
		private global::ProtoBuf.IExtension __pbn__extensionData;
		private long _id;
		/// <summary>
		/// Readonly and exposed without a setter, so protobuf-net adds decoded entries into this
		/// existing dictionary. It is never null, and stays empty when no props arrive.
		/// </summary>
		private readonly Dictionary<int, long> _props = new Dictionary<int, long>();

		[global::ProtoBuf.ProtoMemberAttribute(1, Name = @"id")]
		public long Id {
			get {
                return this._id;
			}
			set {
                this._id = value;
			}
		}

		[global::ProtoBuf.ProtoMemberAttribute(2, Name = @"props")]
		public Dictionary<int, long> Props {
			get {
                return this._props;
			}
		}


		public PropsInfoPB() {
		}

		ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
	}
}
