/*
 * Plain public fields for one enhancement level's costs, rate and bonuses. GetDaCuongHoa adds up
 * the comma-separated numbers in daCuongHoa and skips parts that do not parse, so "3, x,4" gives
 * 7; null or empty gives 0.
 */
using Newtonsoft.Json;
using UnityEngine;

public class CUONG_HOA_INFO_JSON
{
    public int level;

    public int numberRyo;

    public int numberXu;

    public int numberPhaLe;

    public int numberKimCuong;

    public int loseLevel;

    public int rate;

    public string daCuongHoa;


    public int kimCuongBonus;

    public int rateBonus;

    public int GetDaCuongHoa()
    {
        if (string.IsNullOrEmpty(daCuongHoa))
            return 0;

        string[] values = daCuongHoa.Split(',');
        int total = 0;

        foreach (string val in values)
        {
            if (int.TryParse(val.Trim(), out int number))
            {
                total += number;
            }
        }
        return total;
    }
}
