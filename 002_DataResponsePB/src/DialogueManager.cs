using UnityEngine;

/// <summary>
/// The quest dialogue's pointing hand (NpcVisual.UpdateMark): shown for a quest the player can
/// take, once, remembered under the "QuestShowHook" key the caller checks.
/// </summary>
public class DialogueManager : MonoBehaviour
{
    public static DialogueManager Instance { get; private set; }

    [SerializeField] private GameObject _pointingImage;

    private void Awake()
    {
        Instance = this;
    }

    public void ShowPointingPullingImage(int questId)
    {
        if (_pointingImage != null)
            _pointingImage.SetActive(true);
        PlayerPrefs.SetInt("QuestShowHook" + questId, 1);
    }
}
