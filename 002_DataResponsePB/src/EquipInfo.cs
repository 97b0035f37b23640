/*
 * Holds one equipment table row and turns its two buff strings into lookup collections. The copy
 * constructor copies the scalar fields and starts listBuff and mapBuffByLevel empty. InitData then
 * fills them, so it should run once after construction: a second run appends duplicate entries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class EquipInfo
{
	public EquipInfo(EquipInfo data)
	{
		this.id = data.id;
		this.name = data.name;
		this.type = data.type;
		this.properties = data.properties;
		this.maxStar = data.maxStar;
		this.maxLevel = data.maxLevel;
		this.infoBuff = data.infoBuff;
		this.buffLevel = data.buffLevel;
		this.typeSpecial = data.typeSpecial;
		this.listBuff = new List<InfoBuff>();
		this.mapBuffByLevel = new Dictionary<int, List<InfoBuff>>();
		this.typeCharUse = data.typeCharUse;
	}

	public void InitData()
	{
		// infoBuff is a list of "type:value" pairs separated by ';', so "1:50;3:20" adds two
		// buffs. A bad entry ends parsing there, and the entries before it stay.
		if (!string.IsNullOrEmpty(this.infoBuff))
		{
			try
			{
				string[] array = this.infoBuff.Split(';', StringSplitOptions.None);
				for (int i = 0; i < array.Length; i++)
				{
					string[] array2 = array[i].Split(':', StringSplitOptions.None);
					InfoBuff item = new InfoBuff(int.Parse(array2[0]), int.Parse(array2[1]));
					this.listBuff.Add(item);
				}
			}
			catch (Exception ex)
			{
				Debug.Log(ex.ToString());
			}
		}
		// An empty buffLevel leaves mapBuffByLevel as it was.
		if (string.IsNullOrEmpty(this.buffLevel))
		{
			return;
		}
		try
		{
			// Each entry is "level:type:value:bonus", and entries with the same level share one
			// list. For example, "2:1:50:5;2:3:20:0" gives mapBuffByLevel[2] holding two buffs.
			string[] array3 = this.buffLevel.Split(';', StringSplitOptions.None);
			for (int j = 0; j < array3.Length; j++)
			{
				string[] array4 = array3[j].Split(':', StringSplitOptions.None);
				InfoBuff item2 = new InfoBuff(int.Parse(array4[1]), int.Parse(array4[2]), int.Parse(array4[3]));
				int key = int.Parse(array4[0]);
				List<InfoBuff> list;
				this.mapBuffByLevel.TryGetValue(key, out list);
				if (list == null)
				{
					list = new List<InfoBuff>();
				}
				list.Add(item2);
				this.mapBuffByLevel[int.Parse(array4[0])] = list;
			}
		}
		catch (Exception ex2)
		{
			Debug.Log(ex2.ToString());
		}
	}

	public int id;

	public string name;

	public int type;

	public int properties;

	public int maxStar;

	public int maxLevel;

	public string infoBuff;

	public string buffLevel;

	public int typeSpecial;

	private List<InfoBuff> listBuff;

	public Dictionary<int, List<InfoBuff>> mapBuffByLevel;

	public int typeCharUse;
}
