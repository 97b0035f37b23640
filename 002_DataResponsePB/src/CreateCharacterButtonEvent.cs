/*
 * Wires a row of character buttons to OnSelectButton by their list index. Init hides every
 * selection marker except the first, then selects index 0.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CreateCharacterButtonEvent : MonoBehaviour
{
    [SerializeField] private CreateCharacterController createCharacterController;
    public List<Button> ListBtnSelectCharacter = new List<Button>();
    public List<Image> listSelectCharacter = new List<Image>();

    private int[] characterIds = { 1, 2, 3, 4, 5 };

    #region MonoBehaviour

    private void Start()
    {
        for (int i = 0; i < ListBtnSelectCharacter.Count; i++)
        {
            // A per-iteration copy is needed here: without it the lambda captures the shared loop
            // variable i, and every button would pass the list count.
            int index = i;
            ListBtnSelectCharacter[i].onClick.AddListener(() => OnSelectButton(index));
        }
    }

    public void Init()
    {
        foreach (Image item in listSelectCharacter)
            item.gameObject.SetActive(false);
        // listSelectCharacter must hold at least one image, or this index throws.
        listSelectCharacter[0].gameObject.SetActive(true);
        OnSelectButton(0);
    }

    #endregion
    public void Onclick_CreateCharacter(int id)
    {
    }

    #region Event

    public void OnSelectButton(int id)
    {
    }

    #endregion
}
