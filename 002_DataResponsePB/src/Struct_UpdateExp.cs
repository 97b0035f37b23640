/*
 * Carries the current level, experience minimum, current and maximum values, and current and next
 * titles.
 */
using UnityEngine;
using UnityEngine.UI;

public struct Struct_UpdateExp
{
    public long LevelCurrent;
    public long ExpMin;
    public long ExpCurrent;
    public long ExpMax;
    public string TitleCurrent;
    public string TitleNext;
}
