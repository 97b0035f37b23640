/// <summary>
/// Mission ids of the counted quests that TabNhiemVu shows with (current/target) progress.
/// </summary>
public enum MissionDefineCacheKey
{
	// No id in the sources.
	AneMissionId = -1,
	// No id in the sources.
	HangNgayMissionId = -1
}
