/*
 * Shows one guild tech (nhẫn thuật) row and sends its upgrade and open requests. Setup reads the
 * guild level, the viewer's position and the tech's GuildTechInfo. It then sets the lock image,
 * the upgrade button and its cost, and fills the buff text, icon and stars. The button handlers
 * read a PlayerPrefs flag. When the flag is not "1", the handler only shows a tip; otherwise it
 * sends the row's index through SendTech. A successful reply triggers a GUILD_INFO refresh.
 * Listeners follow the enable cycle: they are removed in OnDisable and added again in OnEnable.
 */
using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using Code.Database;
using DataResponsePB;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ItemGiaTocNhanThuat : MonoBehaviour
{
    /// <summary>
    /// Identifies this row: it is sent as the PBInt payload and compared with
    /// GlobalValue.currentIndexItemTechGiaToc to decide whether ObjHide shows.
    /// </summary>
    [SerializeField] private int index;
    /// <summary>
    /// The guild level the tech needs. Setup compares it with the guild level to choose between the
    /// on and off images.
    /// </summary>
    [SerializeField] private int levelRequire;

    [SerializeField] private Image iconBuff;
    [SerializeField] private TextMeshProUGUI textBuff;
    [SerializeField] private List<GameObject> listStar;

    [SerializeField] private GameObject ObjHide;
    [SerializeField] private Button btnHide;
    [SerializeField] private Button btnUpgrade;
    [SerializeField] private Button btnOpen;

    /// <summary>
    /// The upgrade cost set by Setup and shown on the button label.
    /// </summary>
    private int priceup;

    [SerializeField] private Sprite[] buffOn;
    [SerializeField] private Sprite[] buffOff;

    [SerializeField] private Image imgOn;
    [SerializeField] private Image imgOff;

    /// <summary>
    /// Clears listeners before adding them. On first activation Unity calls OnEnable (which calls
    /// Start) and then Start, and the clearing leaves one handler per button.
    /// </summary>
    private void Start()
    {
        btnUpgrade.onClick.RemoveAllListeners();
        btnUpgrade.onClick.AddListener(() =>
        {
            // The flag counts as set only when the key exists and its stored string parses to 1. A
            // missing key means false, so the tip is shown.
            bool isOpenTipForGuildTechEnoughLevel = PlayerPrefs.HasKey(StringConfig.KeyOpenTip_GuildTechEnoughLevel) ? int.Parse(PlayerPrefs.GetString(StringConfig.KeyOpenTip_GuildTechEnoughLevel)) == 1 : false;
            if (!isOpenTipForGuildTechEnoughLevel)
            {
                CanvasNotice.Instance.ShowTextThongBao("Yêu cầu cấp GT " + levelRequire + ".\nDùng Cống hiến để thăng cấp.");
            }
            else
            {
                SendTech(CMDClient.GUILD_TECH_UP_LEVEL,
                    (object resp) =>
                    {
                        NetworkManager.Instance.SendOut(NetworkManager.GameServerTarget, CMDClient.GUILD_INFO);
                        CanvasNotice.Instance.ShowTextNotice("Thăng cấp nhẫn thuật thành công");
                    }
                );
            }
            
        });

        btnOpen.onClick.RemoveAllListeners();
        btnOpen.onClick.AddListener(() =>
        {
            bool isOpenTipForFutureNewGuildTech = PlayerPrefs.HasKey(StringConfig.KeyOpenTip_FutureNewGuildTech) ? int.Parse(PlayerPrefs.GetString(StringConfig.KeyOpenTip_FutureNewGuildTech)) == 1 : false;
            if (!isOpenTipForFutureNewGuildTech)
            {
                CanvasNotice.Instance.ShowTextThongBao("Nhẫn thuật đang được nghiên cứu và sẽ sớm được hoàn thiện trong các phiên bản tương lai.");
            }
            else
            {
                SendTech(CMDClient.OPEN_NEW_TECH,
                    (object resp) =>
                    {
                        NetworkManager.Instance.SendOut(NetworkManager.GameServerTarget, CMDClient.GUILD_INFO);
                        CanvasNotice.Instance.ShowTextNotice("Mở nhẫn thuật thành công");
                    }
                );
            }
        });
    }

    /// <summary>
    /// Sends this row's index on the given guild tech code; onReply runs once, on the server's reply
    /// to that code (MessageCenter).
    /// </summary>
    private void SendTech(int type, Action<object> onReply)
    {
        // A self-removing handler: it removes itself from MessageCenter before calling onReply, so
        // onReply runs for a single reply. It is registered before SendOut so the reply cannot
        // arrive first.
        Action<object> once = null;
        once = (object resp) =>
        {
            MessageCenter.Instance.RemoveHandler(type, once);
            onReply(resp);
        };
        MessageCenter.Instance.AddHandler(type, once);
        NetworkManager.Instance.SendOut(new PBInt { Value = index }, NetworkManager.GameServerTarget, type);
    }

    /// <summary>
    /// Listeners are removed on disable and added again in OnEnable, so a row that is disabled and
    /// then re-enabled keeps its button handlers.
    /// </summary>
    private void OnEnable()
    {
        Start();
    }

    /// <summary>
    /// Clears the handlers on a disabled row; OnEnable restores them by calling Start.
    /// </summary>
    private void OnDisable()
    {
        btnUpgrade.onClick.RemoveAllListeners();
        btnOpen.onClick.RemoveAllListeners();
    }

    /// <summary>
    /// Must run after each guild info load so the lock state, upgrade button and buff icon match
    /// the current guild level.
    /// </summary>
    public void Setup(int level, ChucVuGiaToc chucVuGiaToc, GuildTechInfo guildTechInfo)
    {
        if (this.index == GlobalValue.currentIndexItemTechGiaToc)
        {
            ObjHide.SetActive(true);
        }
        else
        {
            ObjHide.SetActive(false);
        }

        SetupIcon((ItemTypeBuff) guildTechInfo.typeBuff, guildTechInfo.valueBuff);

        // Below levelRequire the off image shows; at or above it the on image shows.
        if (level < levelRequire)
        {
            imgOn.gameObject.SetActive(false);
            imgOff.gameObject.SetActive(true);
        }
        else
        {
            imgOff.gameObject.SetActive(false);
            imgOn.gameObject.SetActive(true);
        }

        // The upgrade button shows only when the guild level is above the tech's current level.
        // For example, guild level 5 with a tech at level 4 shows it, and a tech already at level
        // 5 hides it.
        if (level < (guildTechInfo.level + 1))
        {
            btnUpgrade.gameObject.SetActive(false);
        }
        else
        {
            btnUpgrade.gameObject.SetActive(true);

            // The next level's cost in cống hiến comes with the tech's own row (pointUpLevel).
            double priceContribute = guildTechInfo.pointUpLevel;
         
            // Casting to int drops any fraction, so 120.9 shows as "Dùng 120 cống hiến".
            priceup = (int) (priceContribute);
            btnUpgrade.GetComponentInChildren<TextMeshProUGUI>().text = "Dùng " + priceup + " cống hiến";
        }
    }

    /// <summary>
    /// The buff icon comes from buffOn at typeBuff minus one, so type 1 uses buffOn[0]. One star is
    /// shown per entry in the tech's level dictionary, so listStar must have at least that many
    /// items.
    /// </summary>
    public void SetupIcon(ItemTypeBuff itemTypeBuff, int value)
    {
        textBuff.text = GlobalValue.getTextGiaTocBuff(itemTypeBuff, value);
        if (imgOn.gameObject.activeSelf)
        {
            iconBuff.sprite = buffOn[0];
        }
        else
        {
            iconBuff.sprite = buffOff[0];
        }

        iconBuff.sprite = buffOn[(int) itemTypeBuff - 1];

        foreach (var item in listStar)
        {
            item.SetActive(false);
        }

        int capacity = GlobalValue.ListGuildTechCompsCfg[itemTypeBuff].LevelMax();
        var dictionary = GlobalValue.ListGuildTechCompsCfg[itemTypeBuff].gettInstance().Dictionary;

        for (int i = 0; i < dictionary.Count; ++i)
        {
            listStar[i].SetActive(true);
        }
    }
}
