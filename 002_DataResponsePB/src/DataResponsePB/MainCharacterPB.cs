/*
 * Defines a character record as a protobuf-net contract so it can be written to and read from
 * protocol buffer bytes. Each public property maps to one numbered wire field. The numbers, not
 * the property names, identify fields on the wire, so changing or reusing a number breaks data
 * already written. Fields read from the wire that match no declared tag are kept in the extension
 * store and written back out.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace DataResponsePB {
	[global::ProtoBuf.ProtoContractAttribute()]
	public class MainCharacterPB : global::ProtoBuf.IExtensible {
		/// <summary>
		/// Holds the unmatched wire fields; protobuf-net reaches it through GetExtensionObject.
		/// </summary>
		private global::ProtoBuf.IExtension __pbn__extensionData;
		private long _id;
		private string _name;
		private int _type;
		private int _level;
		private int _idSkin;
		private int _defend;
		private long _exp;
		private int _guildId;
		private int[] _listDanhHieuIds;
		private long[] _listIDTeams;
		private string _guildName;
		private int _diemTanAc;
		private long _idShow;
		private long _idSkinGallery;
		private bool _createPassLv2;
		private int _heType;

		/// <summary>
		/// Tag 1 identifies this field on the wire. Name only sets the field name used in a
		/// generated schema, so renaming the property leaves stored data readable.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(1, Name = @"id")]
		public long Id {
			get {
                return this._id;
			}
			set {
                this._id = value;
			}
		}

		/// <summary>
		/// With a null default, a null name counts as unset and is left out when serializing.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(2, Name = @"name")]
		[global::System.ComponentModel.DefaultValueAttribute((string)null)]
		public string Name {
			get {
                return this._name;
			}
			set {
                this._name = value;
			}
		}

		[global::ProtoBuf.ProtoMemberAttribute(3, Name = @"type")]
		public int Type {
			get {
                return this._type;
			}
			set {
                this._type = value;
			}
		}

		[global::ProtoBuf.ProtoMemberAttribute(4, Name = @"level")]
		public int Level {
			get {
                return this._level;
			}
			set {
                this._level = value;
			}
		}

		/// <summary>
		/// No Name is given, so the member name idSkin itself is used as the schema field name.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(5)]
		public int idSkin {
			get {
                return this._idSkin;
			}
			set {
                this._idSkin = value;
			}
		}

		[global::ProtoBuf.ProtoMemberAttribute(6, Name = @"defend")]
		public int Defend {
			get {
                return this._defend;
			}
			set {
                this._defend = value;
			}
		}

		[global::ProtoBuf.ProtoMemberAttribute(7, Name = @"exp")]
		public long Exp {
			get {
                return this._exp;
			}
			set {
                this._exp = value;
			}
		}

		[global::ProtoBuf.ProtoMemberAttribute(8)]
		public int guildId {
			get {
                return this._guildId;
			}
			set {
                this._guildId = value;
			}
		}

		/// <summary>
		/// Packed encoding writes all elements as one length-prefixed block rather than one tagged
		/// entry per element. The array stays null when the field is absent, so callers cannot
		/// assume it is empty.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(9, IsPacked = true, Name = @"listDanhHieuId")]
		public int[] listDanhHieuIds {
			get {
                return this._listDanhHieuIds;
			}
			set {
                this._listDanhHieuIds = value;
			}
		}

		[global::ProtoBuf.ProtoMemberAttribute(10, IsPacked = true, Name = @"listIDTeam")]
		public long[] listIDTeams {
			get {
                return this._listIDTeams;
			}
			set {
                this._listIDTeams = value;
			}
		}

		[global::ProtoBuf.ProtoMemberAttribute(11)]
		[global::System.ComponentModel.DefaultValueAttribute((string)null)]
		public string guildName {
			get {
                return this._guildName;
			}
			set {
                this._guildName = value;
			}
		}

		[global::ProtoBuf.ProtoMemberAttribute(12)]
		public int diemTanAc {
			get {
                return this._diemTanAc;
			}
			set {
                this._diemTanAc = value;
			}
		}

		[global::ProtoBuf.ProtoMemberAttribute(13)]
		public long idShow {
			get {
                return this._idShow;
			}
			set {
                this._idShow = value;
			}
		}

		[global::ProtoBuf.ProtoMemberAttribute(14)]
		public long idSkinGallery {
			get {
                return this._idSkinGallery;
			}
			set {
                this._idSkinGallery = value;
			}
		}

		[global::ProtoBuf.ProtoMemberAttribute(15)]
		public bool createPassLv2 {
			get {
                return this._createPassLv2;
			}
			set {
                this._createPassLv2 = value;
			}
		}

		[global::ProtoBuf.ProtoMemberAttribute(16)]
		public int heType {
			get {
                return this._heType;
			}
			set {
                this._heType = value;
			}
		}


		/// <summary>
		/// protobuf-net needs this parameterless constructor to create an instance before filling
		/// fields; nothing is initialized, so strings and arrays start null.
		/// </summary>
		public MainCharacterPB() {
		}

		/// <summary>
		/// Lets protobuf-net create the extension store on first use when createIfMissing is true.
		/// </summary>
		ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
	}
}
