/// <summary>
/// The command hint that the tutorial shows for a step (TutorialController.tutorialCommand).
/// </summary>
public class TutorialCommand
{
}
