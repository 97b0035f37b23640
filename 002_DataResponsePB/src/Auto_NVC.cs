/// <summary>
/// State of the auto main-quest (nhiệm vụ chính) runner that GameManager holds.
/// </summary>
public class Auto_NVC
{

	/// <summary>The main quest is being run automatically.</summary>
	public bool AutoStarted;
	/// <summary>Full, mini and second mini level-training runs.</summary>
	public bool isRunrunFull;
	public bool isRunrunMini;
	public bool isRunrunMinii;
	/// <summary>A world-map move is scheduled for the quest.</summary>
	public bool isSchedulemisWorld;
	public int missionId;
	public int idTask;
	public bool isMainMission;
	public int missionType;

	/// <summary>Stops the automatic quest run.</summary>
	public void EndAuto()
	{
		AutoStarted = false;
		isSchedulemisWorld = false;
	}

	/// <summary>
	/// Stops every automatic quest and training run. The keep flags name automations that this
	/// runner does not hold, and showMessage has no text here.
	/// </summary>
	public void CancelAutomationByUIEx(bool keepManualCombat, bool keepHungerCheck, bool keepGYMAutoCombat, bool showMessage)
	{
		EndAuto();
		isRunrunFull = false;
		isRunrunMini = false;
		isRunrunMinii = false;
	}

	/// <summary>Starts the automatic run of a quest at once. needCheckBuff is not used here.</summary>
	public void ForcestartMission(int missionId, int IdTask, bool isMainMission, int missionType, bool needCheckBuff)
	{
		this.missionId = missionId;
		idTask = IdTask;
		this.isMainMission = isMainMission;
		this.missionType = missionType;
		AutoStarted = true;
	}
}
