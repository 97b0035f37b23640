/*
 * Drives the own-character popup. A row of header buttons switches between six child tab panels,
 * while the popup shows the player's name, level, title, shown ID, experience bar and a Spine
 * character preview. Init must run before Show: it subscribes to inventory, experience and
 * player-property updates, finds the child panels by name under Viewport/Content and initializes
 * each of them. Show then refreshes the shown ID, the preview skin and the name suffix, and opens
 * the first tab if no header has been clicked yet. UpdateInfoPlayerProperty stores the properties
 * that UpdateExp later writes experience and level into, so it has to run first.
 */
using System.Collections.Generic;
using DG.Tweening;
using Newtonsoft.Json;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TabNhanVat : PopupBase
{
    /// <summary>
    /// Set by UpdateInfoPlayerProperty. UpdateExp casts it to MyPlayerProperties and writes into
    /// it, so it must be set before the first experience update arrives.
    /// </summary>
    private PlayerProperties _currentPlayerProps;
    private Dictionary<PlayerStats, long> _currentStats;
    public UiTiemNang uiTiemNang{ get => _uiTiemNang; private set => _uiTiemNang = value;} 
    private Sprite onSpriteBtn,offSpriteBtn;
    [SerializeField] private Image expBar;
    [SerializeField] private TextMeshProUGUI expText;
    [SerializeField] private List<Button> listBtnHeader;
    /// <summary>
    /// The header clicked last. It stays null until the first OnClick_Header_Btn, and while it is
    /// null Show reopens the first tab.
    /// </summary>
    private Button lastbtnHeader;
    private bool isInitialized;

    private UiHanhTrang uiHanhTrang;
    private UiTiemNang _uiTiemNang;
    private UiBiThuat uiBiThuat;
    private UiNhanThuat uiNhanThuat;
    private SoSuuTam uiSoSuuTam;
    public TabThongTin uiXemThongTin;
    
    [SerializeField] private SkeletonGraphic characterSpine;
    
    [SerializeField] private TextMeshProUGUI txtName;
    [SerializeField] private TextMeshProUGUI txtLevel;
    [SerializeField] private TextMeshProUGUI txtRank;
    [SerializeField] private TextMeshProUGUI txtGuild;
    [SerializeField] private TextMeshProUGUI txtDiemTanSat;
    
    [SerializeField] private TextMeshProUGUI titleCurrent; 
    [SerializeField] private TextMeshProUGUI titleNext; 
    [SerializeField] private TextMeshProUGUI txtFakeId; 
    [SerializeField] private Button btnCopyFakeId;
    /// <summary>
    /// Shown ID taken from the current player data. A value of 0 means none: the copy button is
    /// disabled and CopyfakeId reports an invalid ID.
    /// </summary>
    long fakeId;
    [SerializeField] private Image imgElement;
    public List<ItemSlotUI> ListEquipSlot;
    int idHead = 0, idSword = 0,idCloth = 0;
    /// <summary>
    /// Costume id last applied to the preview, or null when none was passed. ReloadSkin compares
    /// against it to skip rebuilding an unchanged skeleton.
    /// </summary>
    int? currentCaiTrangId = null;

    /// <summary>
    /// Asset folder that the last skeleton was built from; ReloadSkin sets it.
    /// </summary>
    private string pathChar;
    private string basePath;
    public override void Close()
    {
        base.Close();
    }
    /// <summary>
    /// The child tabs are disposed through references found in Init, so calling Dispose before Init
    /// throws NullReferenceException.
    /// </summary>
    public override void Dispose()
    {
        onSpriteBtn = null;
        offSpriteBtn = null;
        expBar = null;
        expText = null;

        uiHanhTrang.Dispose();
        uiTiemNang.Dispose();
        uiBiThuat.Dispose();
        uiNhanThuat.Dispose();
        uiSoSuuTam.Dispose();
        uiXemThongTin.Dispose();
        
        characterSpine = null;
        txtName = null;
        txtLevel = null;
        txtRank = null;
        txtGuild = null;
        txtDiemTanSat = null;
        titleCurrent = null;
        titleNext = null;
        txtFakeId = null;
        btnCopyFakeId = null;
        listBtnHeader.DisposeBtnList();
        fakeId = 0;
        idHead = 0;   idSword = 0;  idCloth = 0;
        currentCaiTrangId = null;
    }
    /// <summary>
    /// Khởi tạo 1 lần khi game chạy
    /// </summary>
    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);
        GameManager.Instance.MyInventoryRef.AddSub_UpdateItem(UpdateListrangBi);
        GameManager.Instance.AddSub_UpdateMyEXP(UpdateExp);
        uiManager.AddHandleUpdateMyPlayerProperties(UpdateInfoPlayerProperty);

        isInitialized = false;

        _currentStats = new();

        onSpriteBtn = uiManager.onSpriteBtn;
        offSpriteBtn = uiManager.offSpriteBtn;

        // Listeners are cleared before they are added, so a repeated Init does not stack duplicate
        // handlers.
        btnCopyFakeId.onClick.RemoveAllListeners();
        btnCopyFakeId.onClick.AddListener(CopyfakeId);

        for (int i = 0; i < listBtnHeader.Count; i++)
        {
                // btn is declared inside the loop, so each lambda captures its own button rather
                // than the last one.
                UnityEngine.UI.Button btn = listBtnHeader[i];
                btn.onClick.RemoveAllListeners();
                btn.onClick.AddListener(() => OnClick_Header_Btn(btn));
        }

        // Passing true includes inactive children, so tabs that start hidden are still found. A
        // missing name leaves its field null, and the Init calls below then throw. If two children
        // share a name, the last one found wins.
        var arrChild = transform.Find("Viewport/Content").GetComponentsInChildren<Transform>(true);
        
        for (int i = 0; i < arrChild.Length; i++)
        {
            if(arrChild[i].name == "TabItem")
                uiHanhTrang = arrChild[i].GetComponent<UiHanhTrang>();
            if(arrChild[i].name == "TabTiemNang")
                _uiTiemNang = arrChild[i].GetComponent<UiTiemNang>();
            if(arrChild[i].name == "TabBiThuat")
                uiBiThuat = arrChild[i].GetComponent<UiBiThuat>();
            if(arrChild[i].name == "TabNhanThuat")
                uiNhanThuat = arrChild[i].GetComponent<UiNhanThuat>();
            if(arrChild[i].name == "TabSSM")
                uiSoSuuTam = arrChild[i].GetComponent<SoSuuTam>();
            if(arrChild[i].name == "TabThongTin")
                uiXemThongTin = arrChild[i].GetComponent<TabThongTin>();
        }

        uiHanhTrang.Init(uiManager);
        uiTiemNang.Init(uiManager);
        uiBiThuat.Init(uiManager);
        uiNhanThuat.Init(uiManager);
        uiSoSuuTam.Init(uiManager);
        uiXemThongTin.Init(uiManager);
    }
    
    public override void Show()
    {
        // The copy button and the ID are reset on every Show, then set again from the current
        // player data below.
        btnCopyFakeId.interactable = default;
        fakeId = default;

        // basePath drops its last character and then ends with '/'. For example, "Data\" becomes
        // "Data/" and "Data/" stays "Data/".
        basePath = NPCPlayerBuilder._localBasePath;
        basePath = basePath.Remove(basePath.Length - 1);
        basePath += "/";

        Debug.Log("Start TabNhanvat");
        var pb = GetCurrentPlayerInfoPB();
        if (pb != null)
        {
            fakeId = pb.Character.idShow;
            bool hasFakeId = fakeId != 0;
            txtFakeId.text = hasFakeId ? $"ID: {fakeId}" : string.Empty;
            btnCopyFakeId.interactable = hasFakeId;

            var profile = NPCPlayerBuilder.Instance.GetPlayerProfile(pb.Character.Id);

            // Passes the profile's avatar id as an int. An avatar of 0 therefore reaches
            // ReloadSkin as 0, not null, and the profile fallback inside ReloadSkin does not apply
            // to it.
            ReloadSkin(profile.CosmeticAvatar);
            // Writes the name with a rank suffix. A later UpdateInfoPlayerProperty overwrites
            // txtName with the plain name.
            ChangeDanhHieu(pb.DanhHieu);
        }
        for (int i = 0; i < listBtnHeader.Count; i++)
        {
                listBtnHeader[i].GetComponent<Image>().sprite = offSpriteBtn;
        }

        // Only while no header has been clicked does Show reopen the first tab with the preview.
        // Otherwise every header keeps the off sprite set just above.
        if (lastbtnHeader == null)
        {
            characterSpine.gameObject.SetActive(true);
            uiHanhTrang.Show();

            listBtnHeader[0].GetComponent<Image>().sprite = onSpriteBtn;
        }

        for (var i = 0; i < ListEquipSlot.Count; ++i)
        {
            ListEquipSlot[i].RefreshForge();
        }
    }

    /// <summary>
    /// The shown player's data: on the own character screen, the own player's (its id, name, guild,
    /// shown id and class), never another player's card.
    /// </summary>
    DataResponsePB.InfoOtherPlayerPB GetCurrentPlayerInfoPB()
    {
        var me = GameManager.Instance.MyPlayerRef.GetMyProperties();
        return new DataResponsePB.InfoOtherPlayerPB { Character = new DataResponsePB.MainCharacterPB { Id = me.PlayerID, Name = me.PlayerName, guildName = me.GuildName, idShow = me.fakeIdPlayer, Type = (int)me.TypeCharacter, heType = me.HeType } };
    }

    void CopyfakeId()
    {
        // A zero ID is reported to the player instead of being copied. Any other ID goes to the
        // system clipboard as plain digits.
        if (fakeId != 0)
        {
            CanvasNotice.Instance.ShowTextThongBao("Đã sao chép ID: " + fakeId);
            GUIUtility.systemCopyBuffer = $"{fakeId}";
        }
        else
        {
            CanvasNotice.Instance.ShowTextThongBao("ID không hợp lệ: " + fakeId);
        }
    }

    void ChangeDanhHieu(int enum_DanhHieu)
    {
        // NonePremium and Member1 both give the TV1 suffix. Any value not listed shows the plain
        // name.
        switch ((Enum_DanhHieu)enum_DanhHieu)
        {
            default:
                txtName.text = GameManager.Instance.GetMyName();
                return;
            case Enum_DanhHieu.NonePremium:
            case Enum_DanhHieu.Member1:
                txtName.text = GameManager.Instance.GetMyName() + " (TV1)";
                return;
            case Enum_DanhHieu.Member2:
                txtName.text = GameManager.Instance.GetMyName() + " (TV2)";
                return;
            case Enum_DanhHieu.Member3:
                txtName.text = GameManager.Instance.GetMyName() + " (TV3)";
                return;
            case Enum_DanhHieu.MemberVIP:
                txtName.text = GameManager.Instance.GetMyName() + " (TVVIP)";
                return;
        }
    }

    public void UpdatePlayerStats(Dictionary<PlayerStats, long> stats)
    {
    }

    public void UpdateInfoPlayerProperty(PlayerProperties playerProperties)
    {
        _currentPlayerProps = playerProperties;
        int currentPlayerLevel = (int)_currentPlayerProps.PlayerLevel;
        Debug.Log("UpdateInfoPlayerProperty: " + currentPlayerLevel);
        txtRank.text = _currentPlayerProps.Title;

        titleCurrent.text = _currentPlayerProps.Title;
        string titleNextTemp = uiManager.GetTitleNext(currentPlayerLevel);
        titleNext.text = titleNextTemp;
        // The next title is hidden when GetTitleNext returns exactly the max_level string.
        titleNext.gameObject.SetActive(!titleNextTemp.Equals(StringConfig.GetString("max_level")));
        txtLevel.text = "Lv."+currentPlayerLevel;

        var pb = GetCurrentPlayerInfoPB();

        if(pb!=null)
        {
            // Replaces any suffixed name written by ChangeDanhHieu.
            txtName.text = pb.Character.Name;
            txtGuild.text = pb.Character.guildName;
        }
    }

    /// <summary>
    /// Expects a Bag entry in Data and throws KeyNotFoundException if it is absent. Empty (default)
    /// slots are skipped.
    /// </summary>
    public void UpdateListrangBi(Dictionary<ItemState, Dictionary<long, Struct_InfoItemSlot>> Data)
    {
         var lstBag = Data[ItemState.TUI_DO];
        Debug.Log("updateListrangBi: "+lstBag.Count);
        var rangBi = new List<Struct_InfoItemSlot>();

        foreach (var (key, iconItemSlot) in lstBag)
        {
            if (iconItemSlot.Equals(default(Struct_InfoItemSlot)))
            {
                continue;
            }

            rangBi.Add(iconItemSlot);
        }
    }
    /// <summary>
    /// Requires _currentPlayerProps to be a MyPlayerProperties set by an earlier
    /// UpdateInfoPlayerProperty. If the field is null this throws NullReferenceException; if it
    /// holds another type it throws InvalidCastException.
    /// </summary>
    public void UpdateExp(Struct_UpdateExp data)
    {
        ((MyPlayerProperties)_currentPlayerProps).ExpCurrent = data.ExpCurrent;
        _currentPlayerProps.PlayerLevel = data.LevelCurrent;
        // For ExpMin 100, ExpMax 300 and ExpCurrent 150, the text reads 150/300 while the bar
        // fills (150-100)/(300-100) = 0.25.
        expText.text = $"{data.ExpCurrent}/{data.ExpMax}";  
        // The bar spans ExpMin to ExpMax.
        expBar.fillAmount = (float)(data.ExpCurrent - data.ExpMin) / (data.ExpMax - data.ExpMin); 

        txtLevel.text = "Lv."+data.LevelCurrent;
    }

    /// <summary>
    /// btn must be in listBtnHeader. Otherwise IndexOf gives -1, no tab changes, and the sprite
    /// assignment below throws ArgumentOutOfRangeException.
    /// </summary>
    public void OnClick_Header_Btn(Button btn)
    {
        if (lastbtnHeader != null && btn != lastbtnHeader)
        {
            lastbtnHeader.GetComponent<Image>().sprite = offSpriteBtn;
        }

        int index = listBtnHeader.IndexOf(btn);
        switch(index)
        {
            // Only the first tab shows the Spine preview. It resets the preview with
            // ReloadSkin(null), which uses the profile avatar when that is non-zero and costume 1
            // otherwise.
            case 0:
                CloseAllTab();
                this.characterSpine.gameObject.SetActive(true);
                this.uiHanhTrang.Show();
                ReloadSkin(null);
                break;
            case 1:
                CloseAllTab();
                this.uiTiemNang.Show();
                break;
            case 2:
                CloseAllTab();
                this.uiBiThuat.Show();
                break;
            case 3:
                CloseAllTab();
                this.uiNhanThuat.Show();
                break;
            case 4:
                CloseAllTab();
                this.uiSoSuuTam.Show();
                break;
            case 5:
                CloseAllTab();
                this.uiXemThongTin.Show(); 
                break;
        }
        
        // In cases 0 to 5, CloseAllTab has already set every header off, so only the clicked
        // header ends up highlighted.
        listBtnHeader[index].GetComponent<Image>().sprite = onSpriteBtn;
        lastbtnHeader = btn;
    }

    public void CloseAllTab()
    {
        for (int i = 0; i < listBtnHeader.Count; i++)
        {
                listBtnHeader[i].GetComponent<Image>().sprite = offSpriteBtn;
        }

        // Hides all six child panels regardless of which one is visible.
        this.uiHanhTrang.Hide();
        this.uiTiemNang.Hide();
        this.uiBiThuat.Hide();
        this.uiNhanThuat.Hide();
        this.uiSoSuuTam.Hide();
        this.uiXemThongTin.Hide();
    }

    /// <summary>
    /// Maps skin ids 1 to 9 to a TempItemId clothing id in idCloth. Any other id leaves idCloth
    /// unchanged, and typeCharacter is not read.
    /// </summary>
    void ChangeType(TypeCharacter typeCharacter, int idSkin)
    {
        switch (idSkin)
        {
            case 1://mac định,
                idCloth = TempItemId.MacDinh;
                break;
            case 2://thiên hải,
                idCloth = TempItemId.ThienHai;

                break;
            case 3://hos,
                idCloth = TempItemId.HOS;
                break;
            case 4://hồng thiên phi,
                idCloth = TempItemId.HongThienPhi;
                break;
            case 5://ác nhân,
                idCloth = TempItemId.AcNhan;
                break;
            case 6://độc dược sư,
                idCloth = TempItemId.DocDuocSu;
                break;
            case 7://ôn thần
                idCloth = TempItemId.ThanOn;
                break;
            case 8://lưu ly phi
                idCloth = TempItemId.LuuLyPhi;
                break;
            case 9://thánh anh
                idCloth = TempItemId.SyvazaAnh;
                break;
        }
    }

    void ReloadSkin(int? caiTrangId)
    {
        var pb = GetCurrentPlayerInfoPB();
        if (pb == null)
            return;

        // It is the first time when no costume id is stored and no skeleton asset is loaded. Null
        // maps to -1, so null to null counts as no change. For example, stored null, asset loaded,
        // argument null gives -1 == -1, so nothing is rebuilt; stored 3 and argument null gives 3
        // != -1, so the skeleton is rebuilt.
        bool isFirstTime = !currentCaiTrangId.HasValue && characterSpine.skeletonDataAsset == null;
        int previousId = currentCaiTrangId ?? -1;
        int newId = caiTrangId ?? -1;
        bool isChanged = isFirstTime || previousId != newId;

        if (isChanged)
        {
            currentCaiTrangId = caiTrangId;
            var assetPath = $"{basePath}sprite/charactersv3/player/";
            pathChar = assetPath;

            // Track 0 is read before the skeleton is rebuilt, so its animation, loop flag and time
            // scale can be replayed on the new skeleton.
            var track = characterSpine.AnimationState.GetCurrent(0);
            int? currentTrackIndex = track?.TrackIndex;
            bool isLoop = track?.Loop ?? false;

            // The callback adopts the built skeleton as characterSpine, forces its color to white,
            // then picks the cosmetic id.
            NPCPlayerBuilder.Instance.CreateOriginSkeleton(assetPath, characterSpine, (character) =>
                {
                    characterSpine = character;
                    characterSpine.color = Color.white;
                    characterSpine.Skeleton.SetColor(Color.white);
                    characterSpine.Skeleton.SetColor(new Color(1, 1, 1, 1));

                    // Without a costume id, the cosmetic id is computed for costume 1 and then
                    // replaced by the profile's avatar when that is non-zero.
                    var cosmeticId = NPCPlayerBuilder.Instance.CalculateCosmeticId(pb.Character.heType, pb.Character.Type, caiTrangId != null ? caiTrangId.Value : 1);

                    var profile = NPCPlayerBuilder.Instance.GetPlayerProfile(pb.Character.Id);

                    if (caiTrangId == null)
                    {
                        if (profile.CosmeticAvatar != 0)
                        {
                            cosmeticId = profile.CosmeticAvatar;
                        }
                    }

                    // Hair, armor and weapon all take the same cosmetic id.
                    NPCPlayerBuilder.Instance.SetEquipmentHairs(character.Skeleton, cosmeticId, true, false);
                    NPCPlayerBuilder.Instance.SetEquipmentArmor(character.Skeleton, cosmeticId, true, false);
                    NPCPlayerBuilder.Instance.SetEquipmentWeapon(character.Skeleton, cosmeticId, true, false);

                    // The animation captured before rebuilding is replayed only if something was
                    // playing on track 0.
                    if (currentTrackIndex.HasValue)
                    {
                        var newTrack = characterSpine.AnimationState.SetAnimation(currentTrackIndex.Value, track.Animation.Name, isLoop);
                        newTrack.TimeScale = track.TimeScale;
                    }
                },
                null);
        }
    }

    #region UITabConStats

    /// <summary>
    /// These getters return the child panels found in Init, and they are null before Init.
    /// </summary>
    public UiHanhTrang GetUiHanhTrang()
    {
        return uiHanhTrang;
    }

    public UiTiemNang GetUiTiemNang()
    {
        return _uiTiemNang;
    }

    public UiNhanThuat GetUiNhanThuat()
    {
        return uiNhanThuat;
    }

    public UiBiThuat GetUiBiThuat()
    {
        return uiBiThuat;
    }

    public SoSuuTam GetSoSuuTam()
    {
        return uiSoSuuTam;
    }

    public TabThongTin GetUiXemThongTin()
    {
        return uiXemThongTin;
    }

    //Extensions

    public void ShowUiHanhTrang()
    {
        // Each Show helper hides every child panel and sets every header off before showing its
        // own panel. It neither highlights a header nor updates lastbtnHeader. Each Close helper
        // only hides its own panel.
        CloseAllTab();
        uiHanhTrang.Show();
    }

    public void CloseUiHanhTrang()
    {
        uiHanhTrang.Hide();
    }

    public void ShowUiTiemNang()
    {
        CloseAllTab();
        uiTiemNang.Show();
    }

    public void CloseUiTiemNang()
    {
        uiTiemNang.Hide();
    }

    public void ShowUiNhanThuat()
    {
        CloseAllTab();
        uiNhanThuat.Show();
    }

    public void CloseUiNhanThuat()
    {
        uiNhanThuat.Hide();
    }

    public void ShowUiXemThongTin()
    {
        CloseAllTab();
        uiXemThongTin.Show();
    }

    public void CloseUiXemThongTin()
    {
        uiXemThongTin.Hide();
    }

    public void ShowUiBiThuat()
    {
        CloseAllTab();
        uiBiThuat.Show();
    }

    public void CloseUiBiThuat()
    {
        uiBiThuat.Hide();
    }

    public void ShowSoSuuTam()
    {
        CloseAllTab();
        uiSoSuuTam.Show();
    }

    public void CloseSoSuuTam()
    {
        uiSoSuuTam.Hide();
    }

    #endregion
}
