using System.Collections.Generic;

/// <summary>
/// Holder of config records read from JSON.
/// NewBiThuatInforJson: a bi thuat's renamed title and description per character type ("nam"/"nu"),
/// looked up by UiBiThuat.LoadData.
/// </summary>
public static class JsonProvider
{
    public class NewBiThuatInforJson
    {
        // Nothing in this game loads the bi thuat info config yet; the list stays empty until something does.
        public static List<NewBiThuatInforJson> newBiThuatInforJsons = new List<NewBiThuatInforJson>();

        public int biThuatID;

        public string typeCharacter;

        public string biThuatTenMoi;

        public string mieuta;
    }
}
