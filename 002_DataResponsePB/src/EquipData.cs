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
		this.EquipInfo = GameManager.Instance.GetEquipInfo(this.infoId);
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
		this.id = pb.Id;
		this.playerId = pb.playerId;
		this.infoId = (int)pb.infoId;
		this.type = (TypeEquip)pb.Type;
		this.state = (ItemState)pb.State;
		this.level = (int)pb.Level;
		this.CanGiaHan = pb.canGiaHan;
		// This game's EquipPB carries no CoHanSuDung, HetHan, tinhAnh, properties (class),
		// typeSpecial nor bonus rows: those stay 0/false here (class and special type then come
		// from the equip table below).
		this.timeRemove = pb.timeRemain;
		this.timeRemoveNoCount = pb.timeRemainNoCount;
		this.expired = pb.Expired;
		this.star = (int)pb.Star;
		this.canTrade = pb.canTrade;
		// One piece: EquipPB carries no count.
		this.Amount = 1;
		if (pb.propsMains != null)
		{
			foreach (KeyValuePair<int, int> propsEquipPB in pb.propsMains)
			{
				this.propsMain[propsEquipPB.Key] = propsEquipPB.Value;
			}
		}
		if (pb.propsSubs != null)
		{
			foreach (KeyValuePair<int, int> propsEquipPB2 in pb.propsSubs)
			{
				this.propsSub[propsEquipPB2.Key] = propsEquipPB2.Value;
			}
		}
		if (pb.propsThanThanhs != null)
		{
			foreach (KeyValuePair<int, int> propsEquipPB3 in pb.propsThanThanhs)
			{
				this.propsThanSyvaza[propsEquipPB3.Key] = propsEquipPB3.Value;
			}
		}
		if (pb.propsThucTinhs != null)
		{
			foreach (KeyValuePair<int, PBIntInt> propsEquipPB4 in pb.propsThucTinhs)
			{
				this.propsThucTinh[propsEquipPB4.Key] = new InfoBuff(propsEquipPB4.Value.Key, propsEquipPB4.Value.Value);
			}
		}
		if (pb.listNgocKhams != null)
		{
			// Reads exactly five gem slots, so a shorter listNgocKham throws here.
			for (int i = 0; i < 5; i++)
			{
				this.ListNgocKham[i] = pb.listNgocKhams[i];
			}
		}
		this.typeCharUse = pb.typeUse;
		this.EquipInfo = GameManager.Instance.GetEquipInfo(this.infoId);
		this.ItemInfo = ItemManager.GetItemInfo(this.infoId);
		// Must follow the EquipInfo lookup above, which supplies the fallback values; an equip the
		// equip table has no row for (no table ships) keeps its own.
		if (this.PropertiesClass == 0 && this.EquipInfo != null)
		{
			this.PropertiesClass = this.EquipInfo.properties;
		}
		if (this.typeSpecial == 0 && this.EquipInfo != null)
		{
			this.typeSpecial = this.EquipInfo.typeSpecial;
		}
	}

	/// <summary>
	/// An item built from the item config alone (a collection piece the player does not hold), of
	/// the given equipment kind.
	/// </summary>
	public EquipData(ItemInfo itemInfo, TypeEquip? type)
	{
		this.propsMain = new Dictionary<int, int>();
		this.propsSub = new Dictionary<int, int>();
		this.propsKichAn = new Dictionary<int, int>();
		this.propsThanSyvaza = new Dictionary<int, int>();
		this.propsThucTinh = new Dictionary<int, InfoBuff>();
		this.ListNgocKham = new long[5];
		this.ItemInfo = itemInfo;
		this.infoId = itemInfo.id;
		this.type = type.GetValueOrDefault();
		this.EquipInfo = GameManager.Instance.GetEquipInfo(this.infoId);
	}

	/// <summary>
	/// Trade state from the item config's canTrade flag.
	/// </summary>
	public bool itemCanTrade()
	{
		return this.ItemInfo != null && this.ItemInfo.canTrade != 0;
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
		this.EquipInfo = GameManager.Instance.GetEquipInfo(this.infoId);
		this.ItemInfo = ItemManager.GetItemInfo(this.infoId);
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
				if (this.ItemInfo.itemType == 41)
				{
					Item29Info item29Info = ItemManager.GetItem29(this.ItemInfo.id);
					string[] array = item29Info.optionId.Split(';', StringSplitOptions.None);
					for (int j = 0; j < array.Length; j++)
					{
						string[] array2 = array[j].Split(':', StringSplitOptions.None);
						this.propsMain[int.Parse(array2[0])] = int.Parse(array2[1]);
					}
				}
				else
				{
					Item79Info item79Info = ItemManager.GetItem79(this.ItemInfo.id);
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
		if (this.type == TypeEquip.Pet || this.type == TypeEquip.ThuCuoi)
		{
			return new DateTimeOffset(new DateTime(2050, 1, 1, 1, 1, 1)).ToUnixTimeMilliseconds();
		}
		// If timeRemove is not past server time it is returned as is, and a zero or negative
		// result becomes 0.
		long result = this.timeRemove;
		if (this.timeRemove > Utilities.getTimeNow(0))
		{
			result = this.timeRemove - Utilities.getTimeNow(0);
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

	/// <summary>Stack size of a stackable piece (MyInventory sums it for BuaCuong and bag stacks); one for a piece the server sends (EquipPB carries no count).</summary>
	public long Amount;

	/// <summary>Each bag piece flagged so costs one slot of the bag limit (MyInventory.IsFullSlotLeft); nothing fills it yet.</summary>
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

	/// <summary>
	/// Set by MyInventory when it syncs collection (BST) gear: true for the main pieces, false for
	/// the accessories.
	/// </summary>
	public bool IsBstPower;

	/// <summary>
	/// The item's own icon, which ItemSlotUI shows before the Data.VatPham fallback; nothing
	/// fills it yet.
	/// </summary>
	public Sprite Icon;

	/// <summary>
	/// The piece's basic skill; MyInventory counts worn pieces by its Name (nothing fills it yet).
	/// </summary>
	public EquipBasicSkill BasicSkill = new EquipBasicSkill();

	/// <summary>
	/// The enhancement level under the names the gem tab reads ("+N" and the level label).
	/// </summary>
	public int Enhance => level;

	public int cc_level => level;
	/// <summary>
	/// The item's kind, from its ItemInfo.
	/// </summary>
	public ProtoBuf.ItemType ItemType => (ProtoBuf.ItemType)(ItemInfo?.itemType ?? 0);

	public long Id => id;

	/// <summary>
	/// How many the stack holds.
	/// </summary>
	public long SumStackNumber()
	{
		return Amount;
	}
}

/// <summary>The basic skill of a piece of equipment, known by its name.</summary>
public class EquipBasicSkill
{
	public string Name;
}
