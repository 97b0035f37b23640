/// <summary>
/// Named battle states, starting with NONE; the values count up from zero.
/// </summary>
public enum BATTLE_STATE
{
	NONE,
	WAITING,
	PLAYING,
	ENDED,
	WAIT_NEXT,
	START,
	START_ONE_MAP,
	TIME_DANG_KI,
	DA_DANG_KI,
	BAO_VE_THAN_THU
}
