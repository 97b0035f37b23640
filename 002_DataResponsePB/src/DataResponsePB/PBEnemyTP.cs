using ProtoBuf;

namespace DataResponsePB
{
	/// <summary>
	/// Wire contract for an enemy's new position: field numbers 1 to 4 must match the server's
	/// schema, since protobuf-net matches by number, not by property name.
	/// </summary>
	[ProtoContract]
	public class PBEnemyTP : IExtensible
	{
		/// <summary>
		/// Unknown fields are kept in the extension data.
		/// </summary>
		IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		[ProtoMember(1)]
		public int enemyId
		{
			get
			{
				return this.id;
			}
			set
			{
				this.id = value;
			}
		}

		[ProtoMember(2, Name = "cx")]
		public int Cx
		{
			get
			{
				return this.cx;
			}
			set
			{
				this.cx = value;
			}
		}

		[ProtoMember(3, Name = "cy")]
		public int Cy
		{
			get
			{
				return this.cy;
			}
			set
			{
				this.cy = value;
			}
		}

		[ProtoMember(4)]
		public bool dirRight
		{
			get
			{
				return this.facingRight;
			}
			set
			{
				this.facingRight = value;
			}
		}

		public PBEnemyTP()
		{
		}

		private IExtension __pbn__extensionData;

		private int id;

		private int cx;

		private int cy;

		private bool facingRight;
	
		/// <summary>The unit the enemy teleports to. Not carried by this version's messages: stays at its default.</summary>
		public long Target { get; set; }
	}
}
