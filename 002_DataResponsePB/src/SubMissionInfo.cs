/// <summary>
/// One sub-mission of a counted quest, read from the quest's SubMissionDescs JSON text
/// (TabNhiemVu.ConvertStringToStructSubMissionInfo): the monster it targets.
/// </summary>
public struct Struct_SubMissionInfo
{
	public TargetMonsterInfo targetMonster;
}

/// <summary>
/// The monster a sub-mission targets; HPMonster is the text shown for it.
/// </summary>
public class TargetMonsterInfo
{
	public string HPMonster;
}
