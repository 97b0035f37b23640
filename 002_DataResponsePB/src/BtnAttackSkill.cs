/*
 * Drives one skill button. A click sends the stored skill id to the local player's
 * HandleNhanThuatSpecial when IsNhanThuat is ticked in the inspector, otherwise to HandleBiThuat.
 * UpdateCoolDown stores the id when GameManager.listSkill holds it, then sets interactability,
 * overlay fill and countdown text from the current and maximum cooldown.
 */
using Cysharp.Threading.Tasks;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;



public class BtnAttackSkill : MonoBehaviour
{

    [SerializeField]
    bool IsNhanThuat = false;
    public Button BtnActive;
    public Image icon;
    public Image iconCooldown;
    public TextMeshProUGUI txtCooldown;
    int idskill;
    private void Start()
    {
        // The id is read at click time, so a click uses whatever UpdateCoolDown last stored, or 0
        // before any call.
        BtnActive.onClick.AddListener(() =>
        {
            if (IsNhanThuat)
                Onclick_Attack();
            else
                GameManager.Instance.MyPlayerRef.HandleBiThuat(0, idskill);
        });
    }
    private void OnDestroy()
    {

    }

    public void InitBtn(int id, Sprite iconSkill, bool isBiThuatBtn = false)
    {
        iconCooldown.sprite = icon.sprite = iconSkill;
    }

    public void Dispose()
    {
    }

    public void UpdateCoolDown(float _CurentCoolDown, float _maxCooldown, int _idex)
    {
        // This game's skills have no evolved form: a skill the player has is cast by its own id.
        if (GameManager.Instance.listSkill.Contains(_idex))
            idskill = _idex;
        // Zero in either value counts as ready; testing _maxCooldown here also keeps the division
        // below from dividing by zero.
        if (_CurentCoolDown == 0 || _maxCooldown == 0)
        {
            BtnActive.interactable = true;
            iconCooldown.fillAmount = 0;
            txtCooldown.text = "";
            return;
        }
        if (_CurentCoolDown == 0)
        {
            BtnActive.interactable = true;
            iconCooldown.fillAmount = 0;
            txtCooldown.text = "";
        }
        else
        {
            BtnActive.interactable = false;
            // Example: max 10 with 4 left gives fill (10 - 4) / 10 = 0.6 and the text "4".
            iconCooldown.fillAmount = (_maxCooldown - _CurentCoolDown) / _maxCooldown;
            txtCooldown.text = _CurentCoolDown.ToString("0");
        }
    }


    private void Onclick_Attack()
    {
        GameManager.Instance.MyPlayerRef.HandleNhanThuatSpecial(0, idskill);

    }
}
