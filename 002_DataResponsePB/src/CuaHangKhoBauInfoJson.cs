/*
 * One shop tab entry read from JSON; itemId and itemValue are parallel lists.
 */
using System.Collections.Generic;

public class CuaHangKhoBauInfoJson
{
    public int id;
    public int iconBtn;
    public int typeVeQuay;
    public List<int> itemId = new List<int>();
    public List<int> itemValue = new List<int>();
}
