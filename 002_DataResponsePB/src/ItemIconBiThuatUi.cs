/*
 * Shows one bi thuat entry as an icon that opens its upgrade pop-up. Init keeps the entry, copies
 * its id and name, and binds the button. A click then opens the upgrade pop-up for that id with
 * the player's own character. UpdateBiThuat or UpdateLevel marks the icon unlocked and writes the
 * level. EquipToHolder records the equip slot and OnUnequipped clears it. Dispose removes the
 * button listeners.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ItemIconBiThuatUi : MonoBehaviour
{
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
    /// Becomes true on the first UpdateLevel call; no shown method sets it back to false.
    /// </summary>
    bool isUnlocked;

    TypeCharacter curentTypeCharacter;

    /// <summary>The bi thuat entry this icon was built from (Init).</summary>
    public BiThuatInfoJson content => biThuatInfoJson;

    public int biThuatId => id;

    /// <summary>The equip slot holding this bi thuat, or null when it is not equipped.</summary>
    [NonSerialized]
    public Transform EquipToHolder;

    public void Init(BiThuatInfoJson _biThuatInfoJson)
    {
        biThuatInfoJson = _biThuatInfoJson;
        id = _biThuatInfoJson.id;
        nameSkill.text = _biThuatInfoJson.name;
        // Clearing the listeners first leaves exactly one handler when Init runs again on a reused
        // icon, so one click opens the pop-up only once.
        BtnClick.onClick.RemoveAllListeners();
        BtnClick.onClick.AddListener(OnClickShowUI);
    }

    public void UpdateLevel(SkillProperties skill)
    {
        isUnlocked = true;
        level.text = skill.LevelSkill.ToString();
    }

    /// <summary>Level plus the renamed title for the character type; the description is shown in the details view.</summary>
    public void UpdateBiThuat(SkillProperties skill, string name, string description, TypeCharacter typeCharacter)
    {
        curentTypeCharacter = typeCharacter;
        nameSkill.text = name;
        // The name is written before UpdateLevel, which changes only the level label and the
        // unlock flag, so the renamed title is kept.
        UpdateLevel(skill);
    }

    public void OnUnequipped()
    {
        EquipToHolder = null;
    }

    public void Dispose()
    {
        BtnClick.onClick.RemoveAllListeners();
    }

    public Sprite GetSpriteLevelBgOn()
    {
        return null;
    }

    private void Start()
    {
    }

    public void OnClickShowUI()
    {
        // Goes through the UiManager singleton rather than the uiManager field, which Init never
        // sets.
        UiManager.Instance.ShowPopUpUpgradeBiThuat(id, GameManager.Instance.GetMyCharacter());
    }

    public void Setup(UiManager _uiManager, int _id, int _level, BiThuatInfoJson _biThuatInfoJson, TypeCharacter typeCharacter)
    {
    }

    public void SetupUnActive(UiManager _uiManager, int _id, int _level, BiThuatInfoJson _biThuatInfoJson, TypeCharacter typeCharacter)
    {
    }
}
