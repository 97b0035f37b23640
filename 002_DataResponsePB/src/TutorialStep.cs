/// <summary>
/// class for tutorial step
/// </summary>
public class TutorialStep
{
    /// <summary>
    /// Plain backing fields; TutorialController.StartTutorial(PlayerProperties) passes on the
    /// StepId of the first step in its list.
    /// </summary>
    private int stepId;
    private string action;
    private string description;


    public int StepId
    {
        get { return stepId; }
        set { stepId = value; }
    }


    public string Action
    {
        get { return action; }
        set { action = value; }
    }


    public string Description
    {
        get { return description; }
        set { description = value; }
    }
}
