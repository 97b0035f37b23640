using System.Collections.Generic;

/// <summary>
/// The display data of a character/disciple model, keyed by its infoId: the icon resource path
/// (URL_IconThuong) the disciple pickers load. No table of this version fills it yet, so the
/// pickers hide their icons.
/// </summary>
public partial class ItemModelData
{
    private static readonly Dictionary<int, ItemModelData> allSO = new Dictionary<int, ItemModelData>();

    public string URL_IconThuong;

    public static Dictionary<int, ItemModelData> GetAllSO()
    {
        return allSO;
    }
}
