using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Item text and colour helper: quality names and quality colours (Enum_ItemEquipQuality).
/// The sources hold no quality texts, so a quality's text is its name.
/// </summary>
public static class ItemHelper
{
    public class QualityColor
    {
        public int quality;
        public string colorCode;
    }

    public static string GetQualityText(int quality)
    {
        return ((Enum_ItemEquipQuality)quality).ToString();
    }

    /// <summary>
    /// One entry per quality; its colour code is the colour the quality is named after.
    /// </summary>
    public static List<QualityColor> QualityList()
    {
        List<QualityColor> list = new List<QualityColor>();
        foreach (Enum_ItemEquipQuality q in System.Enum.GetValues(typeof(Enum_ItemEquipQuality)))
        {
            list.Add(new QualityColor { quality = (int)q, colorCode = q.ToString() });
        }
        return list;
    }

    public static Color GetColorQuality(string colorCode)
    {
        switch (colorCode)
        {
            case nameof(Enum_ItemEquipQuality.Blue): return Color.blue;
            case nameof(Enum_ItemEquipQuality.Purple): return Color.magenta;
            case nameof(Enum_ItemEquipQuality.Red): return Color.red;
            case nameof(Enum_ItemEquipQuality.Yellow): return Color.yellow;
            case nameof(Enum_ItemEquipQuality.Green): return Color.green;
            case nameof(Enum_ItemEquipQuality.Golden): return Color.yellow;
            default: return Color.white;
        }
    }
}
