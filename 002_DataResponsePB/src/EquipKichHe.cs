/*
 * Parses buffKichHe into lists of buffs keyed by a number. When the constructor calls InitData,
 * buffKichHe is still unset, so that call does nothing; InitData has to run again once the field
 * is filled.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class EquipKichHe
{
	public void InitData()
	{
		if (!string.IsNullOrEmpty(this.buffKichHe))
		{
			try
			{
				if (this.listBuffInfoByNumber == null)
				{
					this.listBuffInfoByNumber = new Dictionary<int, List<InfoBuff>>();
				}
				// Groups are separated by '@', and each has the form
				// "number/type:value;type:value". For example, "3/1:100;2:50@5/4:10" gives key 3
				// two buffs and key 5 one buff. A repeated number appends to its existing list.
				string[] array = this.buffKichHe.Split('@', StringSplitOptions.None);
				foreach (string text in array)
				{
					string[] array2 = text.Split('/', StringSplitOptions.None);
					string[] array3 = array2[0].Split(':', StringSplitOptions.None);
					List<InfoBuff> list;
					this.listBuffInfoByNumber.TryGetValue(int.Parse(array3[0]), out list);
					if (list == null)
					{
						list = new List<InfoBuff>();
					}
					if (!string.IsNullOrEmpty(array2[1]))
					{
						string[] array4 = array2[1].Split(';', StringSplitOptions.None);
						for (int j = 0; j < array4.Length; j++)
						{
							string[] array5 = array4[j].Split(':', StringSplitOptions.None);
							InfoBuff item = new InfoBuff(int.Parse(array5[0]), int.Parse(array5[1]));
							list.Add(item);
						}
					}
					this.listBuffInfoByNumber[int.Parse(array3[0])] = list;
				}
			}
			catch (Exception)
			{
			}
		}
	}

	public EquipKichHe()
	{
		this.InitData();
	}

	public int propertiesClass;

	public string buffKichHe;

	public Dictionary<int, List<InfoBuff>> listBuffInfoByNumber;
}
