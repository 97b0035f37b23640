using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Cysharp.Threading.Tasks;


/// <summary>
/// tutorialController
/// </summary>
public class TutorialController
{
    /// <summary>
    /// Created lazily by Instance on first access; it is a plain class, not a MonoBehaviour, so it
    /// lives outside any scene.
    /// </summary>
    private static TutorialController _instance;
    /// <summary>
    /// get tutorialController
    /// </summary>
    public static TutorialController Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new TutorialController();
            }
            return _instance;
        }
    }

    private GameObject nodeTutorial;

    private GameObject mask;
    private Button btnSkip;
    private TextMeshProUGUI textNote;

    /// <summary>
    /// Step definitions, each pairing a step id with an action string and hint text.
    /// </summary>
    private List<TutorialStep> StepData;
    private int _curentStepId;
    private TutorialCommand _tutorialCommand;

    public TutorialCommand tutorialCommand
    {
        get
        {
            return _tutorialCommand;
        }
    }
    /// <summary>
    /// Button and look-at lookups kept by string key so they can be found again when the highlight
    /// is removed.
    /// </summary>
    private Dictionary<string, Transform> cacheParentButton;
    private Dictionary<string, CacheLookAtButton> cacheParent;
    /// <summary>
    /// Key of the action being waited on, later matched by the key given to CheckAction.
    /// </summary>
    private string _cacheWaitAction;

    /// <summary>
    /// cons
    /// </summary>
    public TutorialController()
    {
    }
    /// <summary>
    /// init
    /// </summary>
    private void Init()
    {
    }
    /// <summary>
    /// LoadMaskSkip
    /// </summary>
    private void LoadMaskSkip()
    {
    }
    /// <summary>
    /// start tutor
    /// </summary>
    public void StartTutorial(int idStep)
    {
    }
    /// <summary>
    /// Action
    /// </summary>
    public void Action(string action)
    {
    }
    /// <summary>
    /// CheckAction
    /// </summary>
    public void CheckAction(string key)
    {
    }
    /// <summary>
    /// LoadStep
    /// </summary>
    private void LoadStep()
    {
    }
    #region MaskAndText
    /// <summary>
    /// ShowMask
    /// </summary>
    private void ShowMask()
    {
    }
    /// <summary>
    /// HideMask
    /// </summary>
    private void HideMask()
    {
    }
    /// <summary>
    /// ShowTextNote
    /// </summary>
    private void ShowTextNote(string stepDescription)
    {
    }
    /// <summary>
    /// SetPosTextNote
    /// </summary>
    private void SetPosTextNote(Transform button)
    {
    }
    /// <summary>
    /// SetPosTextNote
    /// </summary>
    private void SetPosTextNote(string stepDescription)
    {
    }
    /// <summary>
    /// HideTextNode
    /// </summary>
    private void HideTextNode()
    {
    }
    #endregion

    #region Button
    /// <summary>
    /// LookAtButton
    /// </summary>

    private void LookAtButton(string data)
    {
    }

    /// <summary>
    /// Toggle counterpart of LookAtButton, paired with HideLookAtToggle and NextStepToggle.
    /// </summary>
    private void LookAtToggle(string data)
    {
    }

    /// <summary>
    /// LoadButtonWithParent
    /// </summary>
    private void LoadButtonWithParent(string data)
    {
    }
    /// <summary>
    /// HideLookAtButton
    /// </summary>
    private void HideLookAtButton()
    {
    }
    private void HideLookAtToggle()
    {
    }
    private void HideLookAtButtonWithParent()
    {
    }
    #endregion

    private void WaitAction(string key)
    {
    }
    #region CommandHandle

    private void ShowCommand(string content)
    {
    }

    private void HideCommand()
    {
    }

    /// <summary>
    /// async void: callers cannot await it, and an exception thrown inside is not passed back to
    /// them.
    /// </summary>
    private async void Delay(string time)
    {
    }
    /// <summary>
    /// Dispose
    /// </summary>
    private void Dispose()
    {
    }
    #endregion

    #region TriggerStep
    /// <summary>
    /// NextStep
    /// </summary>
    public void NextStep()
    {
    }
    /// <summary>
    /// NextStepToggle
    /// </summary>
    public void NextStepToggle(bool set)
    {
    }
    /// <summary>
    /// Skip tutorial
    /// </summary>
    public void Skip()
    {
    }
    #endregion


    /// <summary>
    /// Starts the tutorial for the player's character from the first step of StepData (0 when no
    /// step is loaded).
    /// </summary>
    public void StartTutorial(PlayerProperties character)
    {
        StartTutorial(StepData != null && StepData.Count > 0 ? StepData[0].StepId : 0);
    }
}
