using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Character skill icon that also records the character type and whether the skill is unlocked.
/// </summary>
public class ItemIconBiThuatUi : MonoBehaviour
{
    /// <summary>
    /// Not serialized; stays unset until Setup assigns it.
    /// </summary>
    [NonSerialized]
    public UiManager uiManager;

    private int id;

    private int index;

    [SerializeField]
    private TextMeshProUGUI nameSkill;

    [SerializeField]
    private TextMeshProUGUI level;

    [SerializeField]
    private Image LevelBg;

    [SerializeField]
    private Image icon;

    [SerializeField]
    private Sprite LevelBgOff;

	public Button BtnClick;

    private Sprite LevelBgOn;

    BiThuatInfoJson biThuatInfoJson;

    /// <summary>
    /// Separates Setup from SetupUnActive, which take the same arguments.
    /// </summary>
    bool isUnlocked;

    /// <summary>
    /// Saved so the details view opens for the right character type.
    /// </summary>
    TypeCharacter curentTypeCharacter;

    public Sprite GetSpriteLevelBgOn()
    {
        return null;
    }

    private void Start()
    {
    }

    public void OnClickShowUI()
    {
    }

    public void Setup(UiManager _uiManager, int _id, int _level, BiThuatInfoJson _biThuatInfoJson, TypeCharacter typeCharacter)
    {
    }

    public void SetupUnActive(UiManager _uiManager, int _id, int _level, BiThuatInfoJson _biThuatInfoJson, TypeCharacter typeCharacter)
    {
    }
}
