/*
 * Plain data row keyed by level: costs, increase and rate.
 */
using Newtonsoft.Json;
using UnityEngine;

public class ThuCuoiUpgradeJson
{
    public int level;

    public int numberTinhThach;

    public int increase;

    public long numberRyo;

    public int rate;
    
}
