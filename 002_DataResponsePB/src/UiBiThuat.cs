using System;
using System.Collections.Generic;
using DataResponsePB;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Panel with two icon grids for special skills: entries with state 0 go to the active (chu dong)
/// list and all other states go to the passive (bi dong) list, each keyed by skill Id.
/// </summary>
public class UiBiThuat: PopupBase
{
    public Dictionary<int, ItemIconBiThuatUi> itemChuDongs ;
    public Dictionary<int, ItemIconBiThuatUi> itemBiDongs ;
    private GameObject itemIconBiThuatUiPrefabs;
    public Transform contentChuDong;
    public Transform contentBiDong;
    [SerializeField]
    private Transform equipBiThuatHolder;    
    /// <summary>The character's bi thuat skills by id, as last handed to reloadData.</summary>
    private Dictionary<int, SkillProperties> skillBiThuats = new Dictionary<int, SkillProperties>();

    public override void Close()
    {
        base.Close();
    }

    public override void Dispose()
    {
        if (itemChuDongs != null)
        {
            foreach (var item in itemChuDongs)
            {
                item.Value.Dispose();
            }
            itemChuDongs.Clear();
        }
        
        if (itemBiDongs != null)
        {
            foreach (var item in itemBiDongs)
            {
                item.Value.Dispose();
            }
            itemBiDongs.Clear();
        }
        if (contentChuDong != null)
        {
            // Children are walked from the last to the first so that indices stay valid while
            // objects are destroyed.
            for (int i = contentChuDong.childCount - 1; i >= 0; i--)
            {
                Destroy(contentChuDong.GetChild(i).gameObject);
            }
        }
        if(contentBiDong!= null)
        {
            for (int i = contentBiDong.childCount - 1; i >= 0; i--)
            {
                Destroy(contentBiDong.GetChild(i).gameObject);
            }
        }
    }

    void OnDestroy()
    {
        Dispose();
    }


    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);
        
        itemChuDongs = new Dictionary<int, ItemIconBiThuatUi>();
        itemBiDongs = new Dictionary<int, ItemIconBiThuatUi>();
        itemIconBiThuatUiPrefabs = Resources.Load<GameObject>("Prefabs/UiItemIcon/ItemIconBiThuatUi");
        // Only entries flagged isActive get an icon; a repeated Id would throw on Add and abort
        // the rest of the build.
        for (int i = 0; i <  uiManager.biThuatInfoJson.Count; i++)
        {
            var item = uiManager.biThuatInfoJson[i];
            
            if (!item.isActive)
                continue;
            var t = GameObject.Instantiate(itemIconBiThuatUiPrefabs, (item.type == Const.TYPE_BI_THUAT_CHU_DONG) ? contentChuDong : contentBiDong)
                .GetComponent<ItemIconBiThuatUi>();
            t.Init(item);
            if (item.type == Const.TYPE_BI_THUAT_CHU_DONG)
                itemChuDongs.Add(item.id, t);
            else
                itemBiDongs.Add(item.id, t);
        }
    }
    public override void Show()
    {
        gameObject.SetActive(true);

        // A listener is added on every Show and never removed in the shown code, so opening the
        // panel repeatedly registers OnBiThuatUpdated more than once.
        uiManager.AddHandleUpgradeBiThuat(OnBiThuatUpdated);
        LoadData();
    }


    public  void LoadData() {
        Dictionary<int, SkillProperties> listdata = skillBiThuats;
        // Always refresh all item states first
        RefreshAllStatus();
        // The character type picks which gendered name and description entry is looked up, using
        // "nam" for typeN and "nu" otherwise.
        String typeName = GameManager.Instance.GetMyCharacter() == TypeCharacter.typeN ? "nam" : "nu";
        foreach (KeyValuePair<int, SkillProperties> valuePair in listdata)
        {
            if (valuePair.Value.IdSkill == 3)
            {
                Debug.Log("--333");
            }
            // 1. Tìm trong danh sách chỉ mục bằng biThuatID
            JsonProvider.NewBiThuatInforJson newBiThuatInforJson =
                JsonProvider.NewBiThuatInforJson.newBiThuatInforJsons.Find(
                    t => t.biThuatID == valuePair.Value.IdSkill && t.typeCharacter == typeName);

                // Tìm trên UI hiện tại nếu Json có dữ liệu bổ sung
                ItemIconBiThuatUi uiTarget = null;
                
                if (itemChuDongs.ContainsKey(valuePair.Value.IdSkill))
                    uiTarget = itemChuDongs[valuePair.Value.IdSkill];
                else if (itemBiDongs.ContainsKey(valuePair.Value.IdSkill))
                    uiTarget = itemBiDongs[valuePair.Value.IdSkill];

                // A server skill with no matching icon in either dictionary drops through to the
                // error log below.
                if (uiTarget != null)
                {
                    // When a JSON entry matches, the renamed title and description are applied
                    // together with the level; without one, only the level is updated.
                    if (newBiThuatInforJson != null)
                    {
                        uiTarget.UpdateBiThuat(valuePair.Value, newBiThuatInforJson.biThuatTenMoi, newBiThuatInforJson.mieuta,
                            GameManager.Instance.GetMyCharacter());
                    }
                    else
                    {
                        uiTarget.UpdateLevel(valuePair.Value);
                    }
                    continue; // Đã cập nhật xong, bỏ qua vòng này
                }

            Debug.LogError("........ có lỗi data bi thuật chưa đồng bộ .." + valuePair.Value.IdSkill);
        }
        // Refresh item in equip holder if exists
        foreach (var holder in FindObjectsOfType<PopupGanBiThuat>())
        {
            holder.ReloadBtn();
        }
    }

    private void OnBiThuatUpdated(SkillProperties current, SkillProperties next, SkillProperties max, TypeCharacter typeCharacter)
    {
        skillBiThuats[current.IdSkill] = current;
        LoadData();
    }

    private void OnNewBiThuatUnlocked()
    {
        LoadData();
    }

    /// <summary>
    /// Every icon is destroyed and recreated from its stored content, and the dictionaries then
    /// point at the new instances, so old references must not be kept elsewhere.
    /// </summary>
    private void RefreshAllStatus()
    {
        // Cập nhật Chủ động
        if (contentChuDong != null)
        {
            for (int i = contentChuDong.childCount - 1; i >= 0; i--)
            {
                ItemIconBiThuatUi item = contentChuDong.GetChild(i).GetComponent<ItemIconBiThuatUi>();
                if (item != null)
                {
                    // Unequipping first lets each icon clear its equipped border and holder link
                    // before it is disposed.
                    item.OnUnequipped(); // Buộc cập nhật viền trạng thái và set holder
                    item.Dispose();
                }
                Destroy(contentChuDong.GetChild(i).gameObject);
            }
        }
        foreach (var item in new List<KeyValuePair<int, ItemIconBiThuatUi>>(itemChuDongs))
        {
            var t = GameObject.Instantiate(itemIconBiThuatUiPrefabs, contentChuDong)
                .GetComponent<ItemIconBiThuatUi>();
            t.Init(item.Value.content);
            // The reset of EquipToHolder is made on the old instance taken from the dictionary,
            // not on the freshly created one.
            item.Value.EquipToHolder = null;
            // Each dictionary entry is reassigned while a copy of the dictionary is being enumerated,
            // which changes a value for a key that already exists.
            if(itemChuDongs.ContainsKey(t.biThuatId))
                itemChuDongs[t.biThuatId] = t;            
        }       

        // Cập nhật Bị động
        if (contentBiDong != null)
        {
            for (int i = contentBiDong.childCount - 1; i >= 0; i--)
            {
                ItemIconBiThuatUi item = contentBiDong.GetChild(i).GetComponent<ItemIconBiThuatUi>();
                if (item != null)
                {
                    item.OnUnequipped();
                    item.Dispose();
                }
                Destroy(contentBiDong.GetChild(i).gameObject);
            }
        }
        foreach (var item in new List<KeyValuePair<int, ItemIconBiThuatUi>>(itemBiDongs))
        {
            var t = GameObject.Instantiate(itemIconBiThuatUiPrefabs, contentBiDong)
                .GetComponent<ItemIconBiThuatUi>();
            t.Init(item.Value.content);
            item.Value.EquipToHolder = null;
            if(itemBiDongs.ContainsKey(t.biThuatId))
                itemBiDongs[t.biThuatId] = t;
        }         

        // Cập nhật trang bị
        PopupGanBiThuat[] holders = FindObjectsOfType<PopupGanBiThuat>();
        foreach (var holder in holders)
        {
            holder.ReloadBtn();
        }
    }

    public void reloadData(Dictionary<int, SkillProperties> listdata)
    {
        skillBiThuats = listdata;
        LoadData();
    }

    /// <summary>The player's secret skill with that id, as the server sent it; null when the player does not hold it.</summary>
    public SkillProperties GetSkillBiThuat(int id)
    {
        return skillBiThuats.TryGetValue(id, out SkillProperties skill) ? skill : null;
    }





    void Start()
    {
    }

    /// <summary>
    /// Returns the first active PopupGanBiThuat holder in the scene, or null when none is active.
    /// </summary>
    public  Transform GetEquipBiThuatHolder()    {
        var skillHolders = FindObjectsOfType<PopupGanBiThuat>();
        if (skillHolders != null && skillHolders.Length > 0) {
            // Lấy holder kích hoạt đầu tiên
            for (int i = 0; i < skillHolders.Length; i++)
            {
                var curHolder = skillHolders[i];

                // Chắc chắn active rồi thì mới return
                if (curHolder.gameObject.activeInHierarchy) {
                    Debug.Log($" bi thuật holder đầu tiên " +curHolder.name);
                    return curHolder.transform;
                }                                
            }
        }
        return null;        
    }

    void Update()
    {
    }

    /// <summary>
    /// The secret-skill chooser in the scene (open or hidden), null when none is built.
    /// </summary>
    public static UiBiThuat instance => FindObjectOfType<UiBiThuat>(true);

    /// <summary>
    /// Shows the chooser again with its skill lists (the assign dialog returns to it).
    /// </summary>
    public void ShowEmbeddedSkillManaged()
    {
        LoadData();
        Show();
    }
}
