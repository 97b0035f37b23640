/*
 * Plain data classes that Newtonsoft.Json fills from the exchange config assets, one object per
 * offer, matching JSON keys to these field names.
 */
using Cysharp.Threading.Tasks;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class jsonDoiHaoQuang
{
    public int itemSub;
    public int itemType;
    public int numberRequire;
    public int numberReceive;
}
public class jsonDoiVp
{
    public int itemSub;
    public int itemType;
    public int numberRequire;
    public int numberReceive;
}
