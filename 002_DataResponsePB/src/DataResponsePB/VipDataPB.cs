using ProtoBuf;

namespace DataResponsePB
{
	/// <summary>
	/// VIP and top-up state; each int array lists claimed reward entries, identified on the wire by
	/// tags 1 to 10.
	/// </summary>
	[ProtoContract]
	public class VipDataPB : IExtensible
	{
		IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		[ProtoMember(1, Name = "vip")]
		public int Vip
		{
			get
			{
				return this.vipLevel;
			}
			set
			{
				this.vipLevel = value;
			}
		}

		[ProtoMember(2)]
		public long currentNap
		{
			get
			{
				return this.currentNapAmount;
			}
			set
			{
				this.currentNapAmount = value;
			}
		}

		/// <summary>
		/// IsPacked writes the whole array as one length-prefixed block instead of one tag per
		/// element; a reader expecting an unpacked field 3 still needs to accept this form.
		/// </summary>
		[ProtoMember(3, Name = "listTanThu", IsPacked = true)]
		public int[] listTanThus
		{
			get
			{
				return this.listTanThu;
			}
			set
			{
				this.listTanThu = value;
			}
		}

		[ProtoMember(4, Name = "listHoTroTanThu", IsPacked = true)]
		public int[] listHoTroTanThus
		{
			get
			{
				return this.listHoTroTanThu;
			}
			set
			{
				this.listHoTroTanThu = value;
			}
		}

		[ProtoMember(5, Name = "listVeQuayTanThu", IsPacked = true)]
		public int[] listVeQuayTanThus
		{
			get
			{
				return this.listVeQuayTanThu;
			}
			set
			{
				this.listVeQuayTanThu = value;
			}
		}

		[ProtoMember(6, Name = "listGoiUeTho", IsPacked = true)]
		public int[] listGoiUeThoes
		{
			get
			{
				return this.listGoiUeTho;
			}
			set
			{
				this.listGoiUeTho = value;
			}
		}

		[ProtoMember(7, Name = "listHoTroTanBinh", IsPacked = true)]
		public int[] listHoTroTanBinhs
		{
			get
			{
				return this.listHoTroTanBinh;
			}
			set
			{
				this.listHoTroTanBinh = value;
			}
		}

		/// <summary>
		/// A long, like currentNap, so large amounts are not truncated to 32 bits.
		/// </summary>
		[ProtoMember(8)]
		public long thoiVangNap
		{
			get
			{
				return this.thoiVangNapAmount;
			}
			set
			{
				this.thoiVangNapAmount = value;
			}
		}

		[ProtoMember(9, Name = "listQuaVipThoiVangNhan", IsPacked = true)]
		public int[] listQuaVipThoiVangNhans
		{
			get
			{
				return this.listQuaVipThoiVangNhan;
			}
			set
			{
				this.listQuaVipThoiVangNhan = value;
			}
		}

		[ProtoMember(10, Name = "listNapLanDauNhan", IsPacked = true)]
		public int[] listNapLanDauNhans
		{
			get
			{
				return this.listNapLanDauNhan;
			}
			set
			{
				this.listNapLanDauNhan = value;
			}
		}

		public VipDataPB()
		{
		}

		private IExtension __pbn__extensionData;

		private int vipLevel;

		private long currentNapAmount;

		private int[] listTanThu;

		private int[] listHoTroTanThu;

		private int[] listVeQuayTanThu;

		private int[] listGoiUeTho;

		private int[] listHoTroTanBinh;

		private long thoiVangNapAmount;

		private int[] listQuaVipThoiVangNhan;

		private int[] listNapLanDauNhan;

		/// <summary>
		/// 1 when the account is not on the newcomer trial.
		/// </summary>
		public int Status { get; set; } // Not carried by this version's messages: stays at its default.
		// Not carried by this version's messages: stays at its default.
		public string dataJson { get; set; }
		// Not carried by this version's messages: stays at its default.
		public long dataGet { get; set; }
		// Not carried by this version's messages: stays at its default.
		public long Level { get; set; }
		// Not carried by this version's messages: stays at its default.
		public long TargetValue { get; set; }
		// Not carried by this version's messages: stays at its default.
		public long NextTargetValue { get; set; }
		// Not carried by this version's messages: stays at its default.
		public int TargetValueType { get; set; }
		// Not carried by this version's messages: stays at its default.
		public int Cycle { get; set; }
	}
}
