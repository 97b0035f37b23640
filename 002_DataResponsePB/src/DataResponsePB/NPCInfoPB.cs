namespace DataResponsePB
{
	/// <summary>
	/// Placement of a non-player character on a map. Cx and Cy are whole-number coordinates; a
	/// missing field reads as 0.
	/// </summary>
	[global::ProtoBuf.ProtoContract()]
	public class NPCInfoPB : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension __pbn__extensionData;
		[global::ProtoBuf.ProtoMember(1)]
		public int npcId
		{
			get
			{
				return this._npcId;
			}
			set
			{
				this._npcId = value;
			}
		}

		[global::ProtoBuf.ProtoMember(2, Name = "cx")]
		public int Cx
		{
			get
			{
				return this._cx;
			}
			set
			{
				this._cx = value;
			}
		}

		[global::ProtoBuf.ProtoMember(3, Name = "cy")]
		public int Cy
		{
			get
			{
				return this._cy;
			}
			set
			{
				this._cy = value;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		private int _npcId;
		private int _cx;
		private int _cy;
	
		// Not carried by this version's messages: stays at its default.
		public string Name { get; set; }
		// Not carried by this version's messages: stays at its default.
		public bool IsMeta { get; set; }
	}
}
