/*
 * Protocol Buffers message that carries a token, version, type, user name and password under tags
 * 1 to 5. Fields the contract does not declare are kept in the extension object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace DataResponsePB
{
	[ProtoContract]
	public class ValidatePB : IExtensible
	{
		IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		/// <summary>
		/// With DefaultValue(null), a null token counts as the default and is not written.
		/// </summary>
		[ProtoMember(1, Name = "token")]
		[DefaultValue(null)]
		public string Token
		{
			get
			{
				return this.token;
			}
			set
			{
				this.token = value;
			}
		}

		/// <summary>
		/// Version and Type have no DefaultValue attribute, so protobuf-net's implicit default of 0
		/// applies to them.
		/// </summary>
		[ProtoMember(2, Name = "version")]
		public int Version
		{
			get
			{
				return this.version;
			}
			set
			{
				this.version = value;
			}
		}

		[ProtoMember(3, Name = "type")]
		public int Type
		{
			get
			{
				return this.type;
			}
			set
			{
				this.type = value;
			}
		}

		[ProtoMember(4)]
		[DefaultValue(null)]
		public string userName
		{
			get
			{
				return this.loginName;
			}
			set
			{
				this.loginName = value;
			}
		}

		[ProtoMember(5, Name = "pass")]
		[DefaultValue(null)]
		public string Pass
		{
			get
			{
				return this.pass;
			}
			set
			{
				this.pass = value;
			}
		}

		public ValidatePB()
		{
		}

		private IExtension __pbn__extensionData;

		private string token;

		private int version;

		private int type;

		private string loginName;

		private string pass;
	}
}
