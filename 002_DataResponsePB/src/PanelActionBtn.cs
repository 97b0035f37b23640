/*
 * Drives the combat HUD's action buttons. Start connects the two target buttons and the auto
 * toggle to GameManager, so GameManager.Instance must exist when Start runs. The Reload methods
 * bind skills from a slot-keyed dictionary to the ListBtnNhanThuat and ListBtnBiThuat buttons. The
 * SetupCoolDown methods later push live cooldown values to one button, chosen by the same slot
 * index. Slot indices past the end of a list are ignored, so a dictionary with more slots than
 * buttons leaves the extra slots unbound.
 */
using System.Collections;
using System.Collections.Generic;
using DataResponsePB;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class PanelActionBtn : Panelbase
{
    /// <summary>
    /// Skill buttons indexed by slot: a key from the skill dictionary selects the button directly.
    /// </summary>
    public List<BtnAttackSkill> ListBtnNhanThuat;
    public List<BtnAttackSkill> ListBtnBiThuat;
    public Button BtnChangeTarget;
    public Button BtnTargetPlayer;
    public ButtonExten btnjUmp;
    public Toggle AutoAttackSwich;
    [SerializeField] private Button btnHeal;
    [SerializeField] private Image btnHealIcon;
    [SerializeField] private Image btnHealCooldown;
    [SerializeField] private TextMeshProUGUI btnHealValue;

    private IEnumerator IEM_Heal;
    private int typeCharacter;
    protected override void Start()
    {
       
        // The HUD's target buttons: the nearest target, and the nearest player.
        BtnChangeTarget.onClick.AddListener(GameManager.Instance.OnClickSwitchTargetNear);
        BtnTargetPlayer.onClick.AddListener(GameManager.Instance.OnClickSwitchTargetPlayerNear);
        // The HUD's auto switch turns auto play on and off.
        AutoAttackSwich.onValueChanged.AddListener(ControlAuto);
    }

    private void OnDestroy()
    {
       
    }

    public override void Dispose()
    {
      
    }
    public override void Init()
    {
     
    }
    /// <summary>
    /// Called by the toggle with its new state: true turns auto farming on in GameManager and false
    /// turns it off.
    /// </summary>
    public void ControlAuto(bool ison)
    {
        GameManager.Instance.SetAutoFarm(ison);
    }
    public void OffAutoAttack(bool set)
    {
       
    }
    public void SwitchToggleAutoAtk_WithoutNotify(bool set)
    {
       
    }
    public void ReloadBtnNhanThuat(Dictionary<int, SkillProperties> mapsSkill)
    {
        // Each slot's button takes its skill, ready to cast.
        foreach (KeyValuePair<int, SkillProperties> slot in mapsSkill)
        {
            // Only an upper bound is checked. A slot whose key is at or past the button count, for
            // example key 5 with 4 buttons, is skipped without any error.
            if (slot.Key < ListBtnNhanThuat.Count)
            {
                ListBtnNhanThuat[slot.Key].InitBtn(slot.Value.IdSkill, null);
                ListBtnNhanThuat[slot.Key].UpdateCoolDown(0, 0, slot.Value.IdSkill);
            }
        }
    }
    public void ReloadBtnBiThuat(Dictionary<int, SkillProperties> mapsSkill)
    {
        foreach (KeyValuePair<int, SkillProperties> slot in mapsSkill)
        {
            if (slot.Key < ListBtnBiThuat.Count)
            {
                // This is the same binding as the NhanThuat list, except that InitBtn receives a
                // third argument of true for this list.
                ListBtnBiThuat[slot.Key].InitBtn(slot.Value.IdSkill, null, true);
                ListBtnBiThuat[slot.Key].UpdateCoolDown(0, 0, slot.Value.IdSkill);
            }
        }
    }
    /// <summary>
    /// indexBtn is the same slot index that ReloadBtnNhanThuat uses, and an index past the list is
    /// ignored. _idex goes into the position where Reload passes the skill id.
    /// </summary>
    public void SetupCoolDownBtn(int indexBtn, float _CurentCoolDown, float _maxCooldown, int _idex)
    {
        if (indexBtn < ListBtnNhanThuat.Count)
        {
            ListBtnNhanThuat[indexBtn].UpdateCoolDown(_CurentCoolDown, _maxCooldown, _idex);
        }
    }
    /// <summary>
    /// Works like SetupCoolDownBtn, but on the BiThuat list.
    /// </summary>
    public void SetupCoolDownBtnBiThuat(int indexBtn, float _CurentCoolDown,float _maxCooldown, int _idex)
    {
        if (indexBtn < ListBtnBiThuat.Count)
        {
            ListBtnBiThuat[indexBtn].UpdateCoolDown(_CurentCoolDown, _maxCooldown, _idex);
        }
    }
    public void SyncBiThuatCooldownUi(Dictionary<int, SkillProperties> mapsSkill)
    {
    }
    public void setupHpBtn(PBIntLong data)
    {
    }
    public void RunCooldownHpBottle( float cooldown = 11)
    {
    }

    IEnumerator checkcooldownheal(float _time)
    {
        yield return null;
    }
}
