/*
 * Shows one skill on an icon in the UI: UpdateData takes a SkillProperties entry, keeps its id in
 * a field and writes its name and level into the two text labels.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ItemIconBiThuatDeTuUI : MonoBehaviour
{
    [NonSerialized]
    public UiManager uiManager;

    /// <summary>
    /// Set only by UpdateData, from IdSkill. The name and level go straight into their labels, so
    /// this id is the only part of the skill the icon keeps.
    /// </summary>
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
    private Image LockStarOff;

    [SerializeField]
    private Sprite LevelBgOff;

	public Button BtnClick;

    private Sprite LevelBgOn;

    BiThuatInfoJson biThuatInfoJson;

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

    public void Setup(UiManager _uiManager, int _id, int _level, BiThuatInfoJson _biThuatInfoJson)
    {
    }

    public void SetupUnActive(UiManager _uiManager, int _id, int _level, BiThuatInfoJson _biThuatInfoJson)
    {
    }

    public void SetupLockChuDong(UiManager _uiManager, int star)
    {
    }

    public void SetupUnLockChuDong(UiManager _uiManager, int star)
    {
    }

    /// <summary>
    /// Shows one learned skill: its id, name and level.
    /// </summary>
    public void UpdateData(SkillProperties skillProperties)
    {
        id = skillProperties.IdSkill;
        nameSkill.text = skillProperties.NameSkill;
        // The level is written as its ToString text, so a level of 3 shows "3".
        level.text = skillProperties.LevelSkill.ToString();
    }
}
