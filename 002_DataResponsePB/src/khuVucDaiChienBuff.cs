/*
 * Plain data holder for an id, a buff type and a buff value.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class khuVucDaiChienBuff
{
    public int id;
    public int typeBuff;
    public int valueBuff;
}
