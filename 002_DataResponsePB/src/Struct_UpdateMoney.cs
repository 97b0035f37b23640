using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Currency totals, each held in a long. Operation sits beside the amounts rather than being one of
/// them.
/// </summary>
public struct Struct_UpdateMoney
{
    public long Silver;
    public long Gold;
    public long Diamond;
    public long Ruby;
    public long Operation;

    /// <summary>
    /// From MyInventory's money array: gold, diamond, silver, activity points (shown as Operation by
    /// PanelMoney's txtHoatDong), then KimCuongDo (shown as Ruby, txtNgoc).
    /// </summary>
    public Struct_UpdateMoney(long[] money)
    {
        Gold = money[0];
        Diamond = money[1];
        Silver = money[2];
        Operation = money[3];
        Ruby = money[4];
    }
}
