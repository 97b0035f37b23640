/*
 * Serializable wrapper holding a list of MissionInfo in a field named data.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class MissionInfoLoad
{
    public List<MissionInfo> data;
}
