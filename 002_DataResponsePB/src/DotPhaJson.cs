/*
 * One table row; TabDotPha finds rows by level and shows their costs.
 */
using Newtonsoft.Json;
using UnityEngine;
  
public class DotPhaJson
{
    public int level;

    public int numberRyo;

    public int numberXu;

    public int numberDaThanSyvaza;

    public int numberKimCuong;

    public int loseLevel;

    public int rate;
}
