/*
 * Drives one selectable disciple entry. It shows an icon looked up by info id, keeps a
 * selected-state marker, and wires its button either to a caller's action or to a server request
 * that makes a disciple active. Init is used when the entry comes from a DeTuData, and
 * InitXemThongTin when only raw ids are at hand.
 */
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ItemSelectUeTho : MonoBehaviour
{
    public long id;

    [SerializeField]
    private Image iconChar;

    [SerializeField]
    private Image iconChar2;

    [SerializeField]
    private GameObject Select;

    [SerializeField]
    private Button btnSelect;

    public void Init(DeTuData deTuData, UnityAction action)
    {
        // The icon is shown only when ItemModelData.GetAllSO() knows the info id; otherwise it is
        // hidden, so no sprite left from earlier use stays visible.
        if (this.iconChar != null)
        {
            if (ItemModelData.GetAllSO().ContainsKey(deTuData.infoId))
            {
                this.iconChar.sprite = Resources.Load<Sprite>(deTuData.IconUeTho(""));
                this.iconChar.gameObject.SetActive(true);
                // SetNativeSize resizes the image to the sprite's own pixel size.
                // SetAsFirstSibling moves it to the front of the sibling list, so later siblings
                // draw over it.
                this.iconChar.SetNativeSize();
                this.iconChar.transform.SetAsFirstSibling();
            }
            else
            {
                this.iconChar.gameObject.SetActive(false);
            }
        }
        this.id = deTuData.id;
        this.SetupSelect(false);
        if (this.iconChar2 != null)
        {
            this.iconChar2.gameObject.SetActive(false);
        }
        // AddListener appends, so every Init call on the same entry adds one more handler to the
        // button.
        this.btnSelect.onClick.AddListener(action);
    }

    public void InitXemThongTin(int infoId, long idDetu, int star)
    {
        // The two-argument overload sets the icon from the model's URL_IconThuong and registers
        // its own click handler before this one adds a handler.
        this.InitXemThongTin(infoId, idDetu);
        this.SetupStar(star);
        UnityAction action = delegate ()
        {
            // The delegate captures idDetu and, on click, sends it wrapped in a PBLong to the game
            // server under PLAYER_ACITVE_DETU.
            NetworkManager.Instance.SendOut(new DataResponsePB.PBLong { Value = idDetu }, NetworkManager.GameServerTarget, CMDClient.PLAYER_ACITVE_DETU);
        };
        this.btnSelect.onClick.AddListener(action);
    }

    public void InitXemThongTin(int infoId, long idDetu)
    {
        if (this.iconChar != null)
        {
            this.iconChar.gameObject.SetActive(false);
            if (ItemModelData.GetAllSO().ContainsKey(infoId))
            {
                this.iconChar.sprite = Resources.Load<Sprite>(ItemModelData.GetAllSO()[infoId].URL_IconThuong);
                this.iconChar.gameObject.SetActive(true);
                this.iconChar.SetNativeSize();
                this.iconChar.transform.SetAsFirstSibling();
            }
            else
            {
                this.iconChar.gameObject.SetActive(false);
            }
        }
        UnityAction action2 = delegate ()
        {
            NetworkManager.Instance.SendOut(new DataResponsePB.PBLong { Value = idDetu }, NetworkManager.GameServerTarget, CMDClient.PLAYER_ACITVE_DETU);
        };
        this.btnSelect.onClick.AddListener(action2);
    }

    public void SetupStar(int star)
    {
    }

    public void SetupSelect(bool IsSelect)
    {
        // Init always starts the entry unselected, and only a caller passing true shows the Select
        // marker.
        if (IsSelect)
        {
            this.Select.SetActive(true);
        }
        else
        {
            this.Select.SetActive(false);
        }
    }

    public void Click()
    {
    }
}
