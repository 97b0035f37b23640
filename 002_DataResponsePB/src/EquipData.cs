using System;
using System.Collections.Generic;
using DataResponsePB;
using UnityEngine;

/// <summary>
/// Holds one owned equipment item built from a server message or copied from another instance;
/// table lookups fill in any zero class or special type.
/// </summary>
[Serializable]
public class EquipData
{
	public EquipData()
	{
		this.propsMain = new Dictionary<int, int>();
		this.propsSub = new Dictionary<int, int>();
		this.propsKichAn = new Dictionary<int, int>();
		this.propsThanSyvaza = new Dictionary<int, int>();
		this.propsThucTinh = new Dictionary<int, InfoBuff>();
		this.ListNgocKham = new long[5];
		// Runs before any field is set, so the lookup uses infoId 0.
		this.EquipInfo = ManagerTable.Equip.GetEquip(this.infoId);
		// A zero class or special type means the server sent none, so the table value for this
		// item is used.
		if (this.PropertiesClass == 0)
		{
			this.PropertiesClass = this.EquipInfo.properties;
		}
		if (this.typeSpecial == 0)
		{
			this.typeSpecial = this.EquipInfo.typeSpecial;
		}
	}

	public EquipData(EquipData newData)
	{
		this.propsMain = new Dictionary<int, int>();
		this.propsSub = new Dictionary<int, int>();
		this.propsKichAn = new Dictionary<int, int>();
		this.propsThanSyvaza = new Dictionary<int, int>();
		this.propsThucTinh = new Dictionary<int, InfoBuff>();
		this.ListNgocKham = new long[5];
		// The dictionaries and gem array above are replaced by fresh copies inside Clone, so the
		// two instances share no collections.
		this.Clone(newData);
	}

	public EquipData(EquipPB pb)
	{
		this.propsMain = new Dictionary<int, int>();
		this.propsSub = new Dictionary<int, int>();
		this.propsKichAn = new Dictionary<int, int>();
		this.propsThanSyvaza = new Dictionary<int, int>();
		this.propsThucTinh = new Dictionary<int, InfoBuff>();
		this.ListNgocKham = new long[5];
		this.id = pb.id;
		this.playerId = pb.playerId;
		this.infoId = (int)pb.infoId;
		this.type = pb.type;
		this.state = (ItemState)pb.state;
		this.level = (int)pb.level;
		this.CanGiaHan = pb.CanGiaHan;
		this.coHanSuDung = pb.CoHanSuDung;
		this.HetHan = pb.HetHan;
		this.timeRemove = pb.timeRemove;
		this.timeRemoveNoCount = pb.timeRemoveNoCount;
		this.expired = pb.expired;
		this.star = (int)pb.star;
		this.tinhAnh = (int)pb.tinhAnh;
		this.PropertiesClass = (int)pb.properties;
		// The server flag named noTrade is stored as canTrade unchanged.
		this.canTrade = pb.noTrade;
		if (pb.propsData != null)
		{
			foreach (PropsEquipPB propsEquipPB in pb.propsData)
			{
				this.propsMain[propsEquipPB.type] = propsEquipPB.value;
				// Bonus is added to the main value except for the IsThoi class, e.g. value 100
				// with bonus 20 stores 120.
				if (!this.PropertiesClass.IsThoi() && propsEquipPB.bonus > 0)
				{
					this.propsMain[propsEquipPB.type] += propsEquipPB.bonus;
				}
			}
		}
		if (pb.propsRandom != null)
		{
			foreach (PropsEquipPB propsEquipPB2 in pb.propsRandom)
			{
				// For the IsThoi class the random rows fill propsKichAn with their bonus; for
				// other classes they fill propsSub with their value.
				if (this.PropertiesClass.IsThoi())
				{
					this.propsKichAn[propsEquipPB2.type] = propsEquipPB2.bonus;
				}
				else
				{
					this.propsSub[propsEquipPB2.type] = propsEquipPB2.value;
				}
			}
		}
		if (pb.propsAura != null)
		{
			foreach (PropsEquipPB propsEquipPB3 in pb.propsAura)
			{
				this.propsThanSyvaza[propsEquipPB3.type] = propsEquipPB3.value;
			}
		}
		if (pb.propsBoosted != null)
		{
			foreach (PropsEquipPB propsEquipPB4 in pb.propsBoosted)
			{
				this.propsThucTinh[propsEquipPB4.type] = new InfoBuff(propsEquipPB4.type, propsEquipPB4.value);
			}
		}
		if (pb.itemInsideData != null)
		{
			// Reads exactly five gem slots, so a shorter itemInsideData list throws here.
			for (int i = 0; i < 5; i++)
			{
				this.ListNgocKham[i] = pb.itemInsideData[i];
			}
		}
		this.typeSpecial = (int)pb.typeSpecial;
		this.typeCharUse = (int)pb.typeJobRequire;
		this.EquipInfo = ManagerTable.Equip.GetEquip(this.infoId);
		// Must follow the EquipInfo lookup above, which supplies the fallback values.
		if (this.PropertiesClass == 0)
		{
			this.PropertiesClass = this.EquipInfo.properties;
		}
		if (this.typeSpecial == 0)
		{
			this.typeSpecial = this.EquipInfo.typeSpecial;
		}
	}

	/// <summary>
	/// Copies every field, with fresh dictionaries and gem array so later edits do not reach the
	/// source.
	/// </summary>
	public void Clone(EquipData newData)
	{
		this.id = newData.id;
		this.playerId = newData.playerId;
		this.infoId = newData.infoId;
		this.type = newData.type;
		this.state = newData.state;
		this.level = newData.level;
		this.CanGiaHan = newData.CanGiaHan;
		this.coHanSuDung = newData.coHanSuDung;
		this.HetHan = newData.HetHan;
		this.timeRemove = newData.timeRemove;
		this.timeRemoveNoCount = newData.timeRemoveNoCount;
		this.expired = newData.expired;
		this.star = newData.star;
		this.tinhAnh = newData.tinhAnh;
		this.PropertiesClass = newData.PropertiesClass;
		this.propsMain = new Dictionary<int, int>(newData.propsMain);
		this.propsSub = new Dictionary<int, int>(newData.propsSub);
		this.propsKichAn = new Dictionary<int, int>(newData.propsKichAn);
		this.propsThanSyvaza = new Dictionary<int, int>(newData.propsThanSyvaza);
		this.propsThucTinh = new Dictionary<int, InfoBuff>(newData.propsThucTinh);
		this.typeSpecial = newData.typeSpecial;
		this.ListNgocKham = new long[5];
		for (int i = 0; i < 5; i++)
		{
			this.ListNgocKham[i] = newData.ListNgocKham[i];
		}
		this.EquipInfo = ManagerTable.Equip.GetEquip(this.infoId);
		this.ItemInfo = ManagerTable.Item.GetItem(this.infoId);
		// Trade state is recomputed rather than copied from the source.
		this.canTrade = this.itemCanTrade();
		this.typeCharUse = newData.typeCharUse;
		if (this.PropertiesClass == 0)
		{
			this.PropertiesClass = this.EquipInfo.properties;
		}
		if (this.typeSpecial == 0)
		{
			this.typeSpecial = this.EquipInfo.typeSpecial;
		}
		// Option items take fixed main stats from a type-specific table; text such as "1:50;2:30"
		// sets propsMain[1]=50 and propsMain[2]=30.
		if (this.ItemInfo.isOption == 1)
		{
			try
			{
				// Type 41 reads from the Item29 table, every other type from Item79.
				if (this.ItemInfo.type == 41)
				{
					Item29Info item29Info = ManagerTable.Item29.GetItem29(this.ItemInfo.id);
					string[] array = item29Info.optionId.Split(';', StringSplitOptions.None);
					for (int j = 0; j < array.Length; j++)
					{
						string[] array2 = array[j].Split(':', StringSplitOptions.None);
						this.propsMain[int.Parse(array2[0])] = int.Parse(array2[1]);
					}
				}
				else
				{
					Item79Info item79Info = ManagerTable.Item79.GetItem79(this.ItemInfo.id);
					string[] array3 = item79Info.optionId.Split(';', StringSplitOptions.None);
					for (int k = 0; k < array3.Length; k++)
					{
						string[] array4 = array3[k].Split(':', StringSplitOptions.None);
						this.propsMain[int.Parse(array4[0])] = int.Parse(array4[1]);
					}
				}
			}
			catch (Exception ex)
			{
				Debug.LogErrorFormat("lỗi thong tin trang bi {0} {1}", new object[]
				{
					this.ItemInfo.id.ToString(),
					ex.ToString()
				});
			}
		}
	}

	/// <summary>
	/// Returns remaining time, never below zero; a nonzero timeRemoveNoCount overrides the
	/// countdown.
	/// </summary>
	public long GetTimeRemain()
	{
		// Pets and mounts report a fixed far-future value instead of a countdown.
		if (this.type == TypeEquip.Pet || this.type == TypeEquip.Mount)
		{
			return Helper.Int64FromDateTime(new DateTime(2050, 1, 1, 1, 1, 1));
		}
		// If timeRemove is not past server time it is returned as is, and a zero or negative
		// result becomes 0.
		long result = this.timeRemove;
		if (this.timeRemove > Res.Get<ServerTime>().Time)
		{
			result = this.timeRemove - Res.Get<ServerTime>().Time;
		}
		if (this.timeRemoveNoCount > 0L)
		{
			result = this.timeRemoveNoCount;
		}
		if (result <= 0L)
		{
			return 0L;
		}
		return result;
	}

	public long id;

	public long playerId;

	public int infoId;

	public TypeEquip type;

	public ItemState state;

	public int level;

	public int tinhAnh;

	public int star;

	public bool CanGiaHan;

	public bool HetHan;

	public bool coHanSuDung;

	public long timeRemove;

	public long timeRemoveNoCount;

	public bool expired;

	/// <summary>Stack size of a stackable piece (MyInventory sums it for BuaCuong and bag stacks).</summary>
	public long Amount;

	/// <summary>Each bag piece flagged so costs one slot of the bag limit (MyInventory.IsFullSlotLeft).</summary>
	public bool termination;

	public int PropertiesClass;

	public int typeSpecial;

	public Dictionary<int, int> propsMain;

	public Dictionary<int, int> propsSub;

	public Dictionary<int, int> propsKichAn;

	public Dictionary<int, int> propsThanSyvaza;

	public Dictionary<int, InfoBuff> propsThucTinh;

	public long[] ListNgocKham;

	public EquipInfo EquipInfo;

	public ItemInfo ItemInfo;

	public bool canTrade;

	public int typeCharUse;
}
