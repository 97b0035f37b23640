/*
 * Fills a card about another player (level, avatar, name, guild and a fixed friend-id text) from
 * whichever payload opened it, and picks which action buttons are visible. The Show and LoadData
 * overloads each copy a payload into the same text fields and swap the avatar sprite; most then
 * call SetActiveBtn, which hides every button in listActionBtn and enables the given indexes, and
 * RefourceLayout. _rankPB is shared state: ShowInfoRank sets it, button choices then prefer the
 * rank set {5, 10}, button 0 requests that rank player's details, and Close clears it. Replies to
 * that request come back through HandleOpenOtherPlayerPopup and reload the card.
 */
using Newtonsoft.Json;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PopupCommunicate : PopupBase
{
    [SerializeField] private Button btnClose;
    [SerializeField] private Image icon;
    [SerializeField] private TextMeshProUGUI txtName;
    [SerializeField] private TextMeshProUGUI txtGiaToc;
    [SerializeField] private TextMeshProUGUI txtLevel;
    [SerializeField] private TextMeshProUGUI txtFakeId;
    [SerializeField] private Button btnCopyFakeId;
    /// <summary>
    /// Player id shown on the card; button 0 sends it when no rank entry is held.
    /// </summary>
    private long id;
    [SerializeField] private Button[] listActionBtn;
    /// <summary>
    /// Rebuilt from each detail reply received through HandleOpenOtherPlayerPopup.
    /// </summary>
    public PlayerProperties currentPlayerProperties;

    /// <summary>
    /// Fitters refreshed by RefourceLayout after text changes; null entries are skipped.
    /// </summary>
    [SerializeField] private ContentSizeFitter[] contentSizeFitter;

    private DataResponsePB.RankPB _rankPB;
    /// <summary>
    /// _rankPB is cleared before the status check, so even a repeated Close drops the rank entry; a
    /// real close then hides, deactivates the object and marks it Closed.
    /// </summary>
    public override void Close()
    {
        _rankPB = null;
        if (_status == StatusShowPopup.Closing || _status == StatusShowPopup.Closed) return;
        base.Close();
        Hide();
        
        gameObject.SetActive(false);
        _status = StatusShowPopup.Closed;
    }

    public override void Dispose()
    {
    }

    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);

        btnClose.onClick.RemoveAllListeners();
        btnClose.onClick.AddListener((() =>
        {
            Close();
        }));

        btnCopyFakeId.onClick.RemoveAllListeners();
        btnCopyFakeId.onClick.AddListener(() =>
        {
            CopyfakeId();
        });

        // Button 0 requests the shown player's details, preferring the rank entry's id over the
        // stored id.
        listActionBtn[0].onClick.RemoveAllListeners();
        listActionBtn[0].onClick.AddListener(() =>
        {
            ///// Thông tin chi tiết
            DataResponsePB.InfoOtherPlayerPB infoOtherPlayerPB = new DataResponsePB.InfoOtherPlayerPB()
            {
                id = _rankPB != null ? _rankPB.playerId : id,
                arena = false
            };
            // Removing before adding keeps one subscription however many times the button is
            // pressed.
            GameSocketHandler.Instance.OnOtherPlayerInfoReceived -= HandleOpenOtherPlayerPopup;
            GameSocketHandler.Instance.OnOtherPlayerInfoReceived += HandleOpenOtherPlayerPopup;
            NetworkManager.Instance.SendOut(infoOtherPlayerPB, NetworkManager.GameServerTarget, CMDClient.OTHER_PLAYER_INFO);
        });
    }
    private void CopyfakeId()
    {
        // Copies a fixed text to the system clipboard and shows a notice containing that same
        // text.
        string stringFakeId = "(Nghỉ Lễ Khi Server Trảo Id)";
        GUIUtility.systemCopyBuffer = stringFakeId;

        CanvasNotice.Instance.ShowTextThongBao($"Mã Bạn Bè {stringFakeId}\nĐã Sao Chép Vào Bộ Nhớ Tạm");
    }
    
    
     /// <summary>
     /// Loads the reply into the card, then keeps a separate PlayerProperties built from the same
     /// reply.
     /// </summary>
     private void HandleOpenOtherPlayerPopup(DataResponsePB.InfoOtherPlayerPB pb)
    {
        LoadData(new PlayerProperties(pb));
        currentPlayerProperties = new PlayerProperties(pb);
    }
    private void HandleGetFakeIdForFriend(DataResponsePB.InfoOtherPlayerPB pb)
    {
        if (pb != null)
        {
            if(!GamePref.Release) Debug.Log("Get id friend " + JsonConvert.SerializeObject(pb));
            LoadData(new PlayerProperties(pb));
            currentPlayerProperties = new PlayerProperties(pb);
    
        }
    }
    
    private void RefourceLayout()
    {
        // Forcing a canvas update first lets the fitters size against text set this frame instead
        // of waiting for the next layout pass.
        Canvas.ForceUpdateCanvases();
        foreach (var sizeFitter in contentSizeFitter)
        {
            if (sizeFitter != null)
            {
                sizeFitter.SetLayoutHorizontal();
                sizeFitter.SetLayoutVertical();
            }
        }
    }
    /// <summary>
    /// Only activates the object and marks it Opened; no field is refreshed and nothing animates.
    /// </summary>
    public override void Show()
    {
        gameObject.SetActive(true);
        _status = StatusShowPopup.Opened;
        
    }

    public void ShowInFriend(DataResponsePB.InfoCharacterPB playerProperties)
    {
        gameObject.SetActive(true);
        _status = StatusShowPopup.Opened;

        var levelId = playerProperties.Level;
        txtLevel.text = "Cấp:" + levelId;

        // The new sprite is assigned before the old one is unloaded, so the image is not left
        // pointing at an unloaded asset during the swap.
        var oldSprite = icon.sprite;
        icon.sprite = GetAvatarSprite(playerProperties.Avatar);
        if (oldSprite != null) Resources.UnloadAsset(oldSprite);

        id = playerProperties.playerId;
        // An empty name shows a fixed placeholder, and an empty guild shows '-'.
        txtName.text = !string.IsNullOrEmpty( playerProperties.Name)? playerProperties.Name: "Đã xóa";
        txtGiaToc.text = string.IsNullOrEmpty(playerProperties.guildName)
                ? "-"
                : playerProperties.guildName;
        txtFakeId.text = $"Id Bạn Bè: (Đang Nghỉ lễ)";
        // A held rank entry gives {5, 10}; otherwise a guild name equal to the local player's
        // gives {1, 2}, and anything else, including an empty guild, gives {1, 3}.
        SetActiveBtn(_rankPB != null
            ? new[] { 5, 10 }
            : !string.IsNullOrEmpty(playerProperties.guildName) &&
              playerProperties.guildName == GameManager.Instance.MyPlayerRef.GetProperties().GuildName
                ? new[] { 1, 2 }
                : new[] { 1, 3 });
        RefourceLayout();
    }

    public void ShowInPartyMember(PartyInfoCharacter playerProperties)
    {
        gameObject.SetActive(true);
        _status = StatusShowPopup.Opened;
        txtLevel.text = "Cấp:" + playerProperties.PlayerLevel;
        var oldSprite = icon.sprite;
        icon.sprite =
            GetAvatarSprite(playerProperties.Avatar);
        if (oldSprite != null) Resources.UnloadAsset(oldSprite);
        id = playerProperties.PlayerId;
        txtName.text = playerProperties.PlayerName;
        txtGiaToc.text =  playerProperties.GuildName;
        txtFakeId.text = $"Id Bạn Bè: (Đang Nghỉ lễ)";
        // Here only a null guild name counts as no guild before comparing with the local player's
        // guild name.
        SetActiveBtn(_rankPB != null
            ? new[] { 5, 10 }
            : playerProperties.GuildName != null && playerProperties.GuildName ==
            GameManager.Instance.MyPlayerRef.GetProperties().GuildName
                ? new[] { 1, 2 }
                : new[] { 1, 3 });

        RefourceLayout();
    }

    /// <summary>
    /// Unlike ShowInPartyMember, this leaves the action buttons as the previous call set them.
    /// </summary>
    public void ShowPartyMember_Master(PartyInfoCharacter playerProperties)
    {
        gameObject.SetActive(true);
        _status = StatusShowPopup.Opened;
        txtLevel.text = "Cấp:" + playerProperties.PlayerLevel;
        var oldSprite = icon.sprite;
        icon.sprite =
            GetAvatarSprite(playerProperties.Avatar);
        if (oldSprite != null) Resources.UnloadAsset(oldSprite);
        id = playerProperties.PlayerId;
        txtName.text = playerProperties.PlayerName;
        txtGiaToc.text =  playerProperties.GuildName;
        txtFakeId.text = $"Id Bạn Bè: (Đang Nghỉ lễ)";

        RefourceLayout();
    }

    /// <summary>
    /// Fills the card from a guild member payload and leaves the action buttons untouched.
    /// </summary>
    public void ShowGuildMemberContact(DataResponsePB.InfoCharacterPB infoCharacterPB,
        ChucVuGiaToc my, ChucVuGiaToc target)
    {
        gameObject.SetActive(true);
        _status = StatusShowPopup.Opened;

        var levelId = infoCharacterPB.Level;
        txtLevel.text = "Cấp:" + levelId;
        var oldSprite = icon.sprite;
        icon.sprite =
            GetAvatarSprite(infoCharacterPB.Avatar);
        if (oldSprite != null) Resources.UnloadAsset(oldSprite);
        id = infoCharacterPB.playerId;
        txtName.text = infoCharacterPB.Name;
        txtGiaToc.text = string.IsNullOrEmpty(infoCharacterPB.guildName)
                ? "-"
                : infoCharacterPB.guildName;
        txtFakeId.text = $"Id Bạn Bè: (Đang Nghỉ lễ)";

        RefourceLayout();
    }

    public void LoadData(PlayerProperties playerProperties)
    {
        var levelId = playerProperties.PlayerLevel;
        txtLevel.text = "Cấp:" + levelId;
        var oldSprite = icon.sprite;
        icon.sprite =
            GetAvatarSprite(playerProperties.Avatar);
        if (oldSprite != null) Resources.UnloadAsset(oldSprite);
        id = playerProperties.PlayerID;
        txtName.text = playerProperties.PlayerName;
        txtGiaToc.text = string.IsNullOrEmpty(playerProperties.GuildName)
                ? "-"
                : playerProperties.GuildName;
        txtFakeId.text = $"Id Bạn Bè: (Đang Nghỉ lễ)";
        SetActiveBtn(_rankPB != null
            ? new[] { 5, 10 }
            : !string.IsNullOrEmpty(playerProperties.GuildName) &&
              playerProperties.GuildName == GameManager.Instance.MyPlayerRef.GetProperties().GuildName
                ? new[] { 1, 2 }
                : new[] { 1, 3 });

        RefourceLayout();
    }

    public void LoadData(PartyInfoCharacter playerProperties)
    {
        txtLevel.text = "Cấp:" + playerProperties.PlayerLevel;
        var oldSprite = icon.sprite;
        icon.sprite =
            GetAvatarSprite(playerProperties.Avatar);
        if (oldSprite != null) Resources.UnloadAsset(oldSprite);
        id = playerProperties.PlayerId;
        txtName.text = playerProperties.PlayerName;
        txtGiaToc.text =  playerProperties.GuildName;
        txtFakeId.text = $"Id Bạn Bè: (Đang Nghỉ lễ)";
        SetActiveBtn(_rankPB != null
            ? new[] { 5, 10 }
            : playerProperties.GuildName != null && playerProperties.GuildName ==
            GameManager.Instance.MyPlayerRef.GetProperties().GuildName
                ? new[] { 1, 2 }
                : new[] { 1, 3 });

        RefourceLayout();
    }

    public void LoadData(DataResponsePB.InfoCharacterPB playerProperties)
    {
        var levelId = playerProperties.Level;
        txtLevel.text = "Cấp:" + levelId;
        var oldSprite = icon.sprite;
        icon.sprite =
            GetAvatarSprite(playerProperties.Avatar);
        if (oldSprite != null) Resources.UnloadAsset(oldSprite);
        id = playerProperties.playerId;
        txtName.text = !string.IsNullOrEmpty( playerProperties.Name)? playerProperties.Name: "Đã xóa";
        txtGiaToc.text = string.IsNullOrEmpty(playerProperties.guildName)
                ? "-"
                : playerProperties.guildName;
        txtFakeId.text = $"Id Bạn Bè: (Đang Nghỉ lễ)";
        SetActiveBtn(_rankPB != null
            ? new[] { 5, 10 }
            : !string.IsNullOrEmpty(playerProperties.guildName) &&
              playerProperties.guildName == GameManager.Instance.MyPlayerRef.GetProperties().GuildName
                ? new[] { 1, 2 }
                : new[] { 1, 3 });

        RefourceLayout();
    }

    /// <summary>
    /// Every index given must lie inside listActionBtn (index 10 needs at least 11 buttons), or the
    /// loop throws IndexOutOfRangeException; buttons not listed stay hidden.
    /// </summary>
    public void SetActiveBtn(int[] listBtnAction)
    {
        foreach (var item in listActionBtn)
        {
            item.gameObject.SetActive(false);
        }

        foreach (var value in listBtnAction)
        {
            listActionBtn[value].gameObject.SetActive(true);
        }
    }


    /// <summary>
    /// LoadData runs before _rankPB is set and picks {5, 10} itself; the stored entry then makes
    /// later loads and button 0 use the rank player until Close. This method does not activate the
    /// object or set the status.
    /// </summary>
    public void ShowInfoRank(DataResponsePB.RankPB pb)
    {
        LoadData(pb);
        _rankPB = pb;
    }

    /// <summary>
    /// Chat entries enable only button 3 and show '-' as the guild, and no layout refresh is run.
    /// </summary>
    public void ShowFromChat(DataResponsePB.ChatPB pb)
    {
        gameObject.SetActive(true);
        _status = StatusShowPopup.Opened;

        SetActiveBtn(new[] { 3 });
        txtLevel.text = "Cấp:" + pb.level;

        var oldSprite = icon.sprite;
        icon.sprite =
            GetAvatarSprite(pb.Avatar);
        if (oldSprite != null) Resources.UnloadAsset(oldSprite);
        id = pb.playerId;
        txtName.text = pb.nameChat;
        txtGiaToc.text = "-";
        txtFakeId.text = $"Id Bạn Bè: (Đang Nghỉ lễ)";
    }

    /// <summary>
    /// A missing name falls back to the id in brackets and a missing guild to a fixed title; the
    /// buttons are always {5, 10}.
    /// </summary>
    public void LoadData(DataResponsePB.RankPB pb)
    {
        id = pb.playerId;
        txtName.text = !string.IsNullOrEmpty(pb.Name) ? pb.Name : $"[{pb.playerId}]";
        txtFakeId.text = $"Id Bạn Bè: (Đang Nghỉ lễ)";
        txtLevel.text = "Cấp:" + pb.level;
        if (pb.guild != null && !string.IsNullOrEmpty(pb.guild.Name))
        {
            txtGiaToc.text =
                $"{pb.guild.Name}";
        }
        else
        {
            txtGiaToc.text = "Phàm Nhân";
        }

        var oldSprite = icon.sprite;
        icon.sprite = GetAvatarSprite(pb.Avatar);
        if (oldSprite != null) Resources.UnloadAsset(oldSprite);
        SetActiveBtn(new[] { 5, 10 });
    }

    /// <summary>
    /// The avatar config's icon for an avatar id (as FriendUiItem looks it up); null when the id has
    /// no entry.
    /// </summary>
    private static Sprite GetAvatarSprite(int avatarId)
    {
        foreach (var item in GlobalValue.ListAvatarInfoCfg)
        {
            if (item.Key == avatarId) return GlobalValue.GetSpriteFromCfg(item.Value.icon);
        }
        return null;
    }

    /// <summary>
    /// Returns the second item of the exp tuple, cast to int.
    /// </summary>
    private int GetLevelByExp(long exp)
    {
        var tuple = ExpHelper.GetTuGiaAndStageByExp(exp);
        return (int)tuple.Item2;
    }

    /// <summary>The promote button on a guild member's card (FriendUiItem wires it).</summary>
    [SerializeField] public Button btnThangChuc;
}
