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
}
