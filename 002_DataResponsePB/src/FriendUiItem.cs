/*
 * Fills one scroller row with a character's name, level, guild text and avatar, and wires its
 * three buttons to UiManager popups and chat. The row can be filled in two ways. LoadData serves
 * the friend and enemy lists and may swap in an avatar image loaded through ZaloManager.
 * LoadDataGiaToc serves guild member lists: it shows the member's position name and passes the
 * viewer's own position to the guild popups. Only slot 0 of each serialized array is written, and
 * the handlers capture the bound InfoCharacterPB, so a click acts on the row that was last loaded.
 */
using System.Linq;
using DataResponsePB;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class FriendUiItem : EnhancedUI.EnhancedScroller.EnhancedScrollerCellView
{
    [SerializeField] private GameObject[] friendObj;
    [SerializeField] private Image[] friendAvatar;
    [SerializeField] private TextMeshProUGUI[] txtName;
    [SerializeField] private TextMeshProUGUI[] txtGiaToc;
    [SerializeField] private TextMeshProUGUI[] txtLevel;
    [SerializeField] private GameObject[] onlineStatus;
    [SerializeField] private Button[] btnClick;


    private UiManager uiManager;
    /// <summary>
    /// Holds the list passed to the last LoadData or LoadDataGiaToc call; the shown code only
    /// stores it.
    /// </summary>
    private SmallList<InfoCharacterPB> data;
    private long[] idChar;
    /// <summary>
    /// Set by UiBanBe: true while it lists friends, false while it lists enemies.
    /// </summary>
    public bool isFriend;
    /// <summary>
    /// Height of one row; UiBanBe gives it to its scroller for every row.
    /// </summary>
    public float cellSize => GetComponent<RectTransform>().rect.height;

    public void SetData(bool _isFriend)
    {
        isFriend = _isFriend;
    }

    #region BindingData

    /// <summary>
    /// Binds _data[startingIndex] into slot 0, so startingIndex must be a valid index into _data.
    /// The ref parameter is only read here.
    /// </summary>
    public void LoadData(ref SmallList<InfoCharacterPB> _data, int startingIndex, UiManager _uiManager)
    {
        this.uiManager = _uiManager;
        this.data = _data;
        var infoData = _data[startingIndex];
        
        friendObj[0].SetActive(true);
        txtName[0].text = _data[startingIndex].Name;
        txtGiaToc[0].text = _data[startingIndex].guildName;
        txtLevel[0].text = "" + _data[startingIndex].Level;
        // Searches the avatar config for the entry whose Key equals the character's Avatar and
        // shows that icon; when several entries match, the last one wins. If none match, the
        // sprite left from an earlier binding stays.
        int capacity = GlobalValue.ListAvatarInfoCfg.Count;
        for (int i = 0; i < capacity; ++i)
        {
            var item = GlobalValue.ListAvatarInfoCfg[i];
            if (item.Key == _data[startingIndex].Avatar)
            {
                friendAvatar[0].sprite = GlobalValue.GetSpriteFromCfg(item.Value.icon);
            }

            // When ZaloManager is ready, a friend entry whose id equals playerId as a string
            // replaces the avatar with an image loaded from its URL. The sprite is assigned inside
            // the load callback, so it shows only after the load completes.
            if (ZaloManager.instance.isReady())
            {
                ZaloManager.instance.GetFriendData._friendData.ToList().ForEach(friend =>
                {
                    if (friend.id == infoData.playerId.ToString())
                    {
                        ZaloManager.instance.GetFriendData.LoadImageFromUrl(friend.avatarUrl, (sprites) =>
                        {
                            friendAvatar[0].sprite = sprites;
                        });
                    }
                    else if (item.Key == infoData.Avatar)
                    {
                        friendAvatar[0].sprite = GlobalValue.GetSpriteFromCfg(item.Value.icon);
                    }
                });
            }
        }
        // Buttons 0 and 2 both open ShowPopupCommunicateFriend for this character. Button 1 opens
        // chat, passing the name twice, the avatar id as a string and playerId cast to int.
        UnityEngine.Events.UnityAction action = () =>
        {
            Debug.LogError("C Open Choi Cung  Send ");

            uiManager.ShowPopupCommunicateFriend(infoData);
        };
        UnityEngine.Events.UnityAction action1 = () =>
        {
            uiManager.ChatWithFriend(infoData.Name, "" + infoData.Avatar,
                infoData.Name, (int) infoData.playerId);

        };
        UnityEngine.Events.UnityAction action2 = () =>
        {
            uiManager.ShowPopupCommunicateFriend(infoData);
        };

        // Listeners are cleared before adding, so a recycled cell view keeps only the handlers
        // from the latest LoadData.
        btnClick[0].onClick.RemoveAllListeners();
        btnClick[1].onClick.RemoveAllListeners();
        btnClick[2].onClick.RemoveAllListeners();
        btnClick[0].onClick.AddListener(action);
        btnClick[1].onClick.AddListener(action1);
        btnClick[2].onClick.AddListener(action2);

    }

    /// <summary>
    /// Guild-member version of LoadData. txtGiaToc shows the member's position instead of a guild
    /// name, and the popups also receive my, the viewer's own position, so they can decide which
    /// actions apply.
    /// </summary>
    public void LoadDataGiaToc(ref SmallList<InfoCharacterPB> _data, int startingIndex, UiManager _uiManager, ChucVuGiaToc my)
    {
        this.uiManager = _uiManager;
        this.data = _data;
        var infoData = _data[startingIndex];

        friendObj[0].SetActive(true);
        txtName[0].text = _data[startingIndex].Name;
        // Type is cast to ChucVuGiaToc and used as the key for the position name. For example, a
        // Type matching ChucVuGiaToc.MEMBER shows the name stored under MEMBER.
        txtGiaToc[0].text = GlobalValue.ListChucVuGiaToc[(ChucVuGiaToc)_data[startingIndex].Type];
        txtLevel[0].text = "" + _data[startingIndex].Level;

        int capacity = GlobalValue.ListAvatarInfoCfg.Count;
        for (int i = 0; i < capacity; ++i)
        {
            var item = GlobalValue.ListAvatarInfoCfg[i];
            if (item.Key == _data[startingIndex].Avatar)
            {
                friendAvatar[0].sprite = GlobalValue.GetSpriteFromCfg(item.Value.icon);
            }
        }

        // Passes the viewer's position and the member's position so the guild popup can compare
        // the two.
        UnityEngine.Events.UnityAction action = () =>
        {
            uiManager.ShowCommunicateGiaToc(infoData, my, (ChucVuGiaToc)infoData.Type);
        };
        UnityEngine.Events.UnityAction action1 = () =>
        {
                        uiManager.ChatWithFriend(infoData.Name, "" + infoData.Avatar, infoData.Name, (int)infoData.playerId);
        };
        UnityEngine.Events.UnityAction action2 = () =>
        {
            // Opens the member info popup, then adds a handler to its btnThangChuc. That handler
            // calls onClickChooseAction with this member, the viewer's position and that popup.
            PopupCommunicate group_in_frie = uiManager.OpenPopupInfoUser_GiaToc(infoData);

            UnityEngine.Events.UnityAction actionThangChuc = () =>
            {
                uiManager.onClickChooseAction(infoData, my, group_in_frie);
            };

            group_in_frie.btnThangChuc.onClick.AddListener(actionThangChuc);
        };

        btnClick[0].onClick.RemoveAllListeners();
        btnClick[1].onClick.RemoveAllListeners();
        btnClick[2].onClick.RemoveAllListeners();
        btnClick[0].onClick.AddListener(action);

        btnClick[1].onClick.AddListener(action1);
        btnClick[2].onClick.AddListener(action2);
    }
    #endregion
}
