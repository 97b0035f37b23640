/*
 * Serializable enemy record with an id, name, level and map id.
 */
using System;

[Serializable]
public class EnemyInfoSimple
{
    public int id;
    public string name;
    public int level;
    public int mapId;
}
