/*
 * Drives a class-selection panel where each class icon shows its "off" sprite except the chosen
 * one, which shows its "on" sprite, and stack2 mirrors the chosen class. A click passes a 1-based
 * id to Onclick_LeftPanelAnimControl. That method highlights the icon at once, then half a second
 * later sets one animator bool and calls SetupClassSpinIcon, which highlights again and records
 * select. The icon list and both sprite lists are indexed in parallel, so each sprite list must be
 * at least as long as the icon list.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class CreateCharacterSpinEvent : MonoBehaviour
{
    [SerializeField] private CreateCharacterController createCharacterController;

    [SerializeField] private Animator LeftSpinAnimator;

    /// <summary>
    /// Chosen class as a 1-based id, stored by init and SetupClassSpinIcon.
    /// </summary>
    public int select = 1;
    public Image stack1;
    public Image stack2;
    public List<Button> ListBtnSelectCharacter;
    public List<Image> ListIconCharacterClass;
    public List<Sprite> ListCharacterClassOffImg;
    public List<Sprite> ListCharacterClassOnImg;

    private void Start()
    {
    }

    public void init()
    {
        for (int i = 0; i < ListIconCharacterClass.Count; i++)
        {
            ListIconCharacterClass[i].sprite = ListCharacterClassOffImg[i];
        }

        // Resets to the first class: the same state SetupClassSpinIcon(1) would leave.
        ListIconCharacterClass[0].sprite = ListCharacterClassOnImg[0];

        select = 1;
        stack2.sprite = ListCharacterClassOnImg[0];
    }

    private void OnEnable()
    {
    }

    public void Onclick_LeftPanelAnimControl(int id)
    {
        for (int i = 0; i < ListIconCharacterClass.Count; i++)
        {
            ListIconCharacterClass[i].sprite = ListCharacterClassOffImg[i];
        }

        // id is 1-based, so id 0 or an id above the icon count throws ArgumentOutOfRangeException
        // here, before the delay starts.
        ListIconCharacterClass[id - 1].sprite = ListCharacterClassOnImg[id - 1];

        StartCoroutine(DelayCall(0.5f, () =>
        {
            // All four bools are cleared first so only one is left true: 1 sets Ace, 2 Agi, 3
            // Open, any other id Close.
            LeftSpinAnimator.SetBool("Close", false);
            LeftSpinAnimator.SetBool("Open", false);
            LeftSpinAnimator.SetBool("Ace", false);
            LeftSpinAnimator.SetBool("Agi", false);
            if (id == 1)
            {
                LeftSpinAnimator.SetBool("Ace", true);
            }
            else if (id == 2)
            {
                LeftSpinAnimator.SetBool("Agi", true);
            }
            else if (id == 3)
            {
                LeftSpinAnimator.SetBool("Open", true);
            }
            else
            {
                LeftSpinAnimator.SetBool("Close", true);
            }

            SetupClassSpinIcon(id);
        }));
    }

    /// <summary>
    /// Runs action once after delay seconds of scaled time; if the GameObject is deactivated first,
    /// Unity stops the coroutine and the action never runs.
    /// </summary>
    private System.Collections.IEnumerator DelayCall(float delay, System.Action action)
    {
        yield return new WaitForSeconds(delay);
        action();
    }

    /// <summary>
    /// Select 0 returns id; Select equal to id returns 5; otherwise Select + 3, so Select 1 with id
    /// 3 gives 4 and Select 2 with id 1 also gives 5.
    /// </summary>
    public int caculateId(int Select, int id)
    {
        var idAnim = 0;
        if (Select == 0)
        {
            idAnim = id;
        }
        else if (Select != 0)
        {
            if (Select == id)
                idAnim = 5;
            else
            {
                idAnim = Select + 3;
            }
        }

        return idAnim;
    }

    public int GetIdCharSpin(int _select)
    {
        return 0;
    }

    public void SetupClassSpinIcon(int id)
    {
        for (int i = 0; i < ListIconCharacterClass.Count; i++)
        {
            ListIconCharacterClass[i].sprite = ListCharacterClassOffImg[i];
        }

        ListIconCharacterClass[id - 1].sprite = ListCharacterClassOnImg[id - 1];
        stack2.sprite = ListCharacterClassOnImg[id - 1];
        select = id;
    }

    public void EndSetupClassSpinIcon()
    {
        var id = 1;
        for (int i = 0; i < ListBtnSelectCharacter.Count; i++)
        {
            // With id fixed at 1, only the first button's child at index 1 is shown, so each
            // button needs at least two children.
            ListBtnSelectCharacter[i].transform.GetChild(1).gameObject.SetActive(i == id - 1);
        }
    }

    public void EndSpine()
    {
    }
}
