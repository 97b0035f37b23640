using System.Collections.Generic;
using UnityEngine;

public partial class UiManager : MonoBehaviour
{
    /// <summary>
    /// The one UiManager of the game scene, set when it wakes; screens reach the hub through it.
    /// </summary>
    public static UiManager Instance;

    private void Awake()
    {
        Instance = this;
        // The secret-skill table, as the skill screens read it.
        biThuatInfoJson = ConfigJson.Get<List<BiThuatInfoJson>>("biThuatInfoJson");
    }

    /// <summary>
    /// Finds the popup of type T under this manager, or builds it from the prefab at path
    /// (Resources) and hands it this manager; a popup found hidden is shown, as a new one comes;
    /// then passes it to onLoaded.
    /// </summary>
    T LoadPopup<T>(string path, UnityEngine.Events.UnityAction<T> onLoaded) where T : PopupBase
    {
        T popup = gameObject.GetComponentInChildren<T>(true);
        if (popup == null)
        {
            popup = CreatePopup<T>(path);
            if (popup == null)
            {
                return null;
            }
            popup.Init(this);
        }
        else
        {
            popup.gameObject.SetActive(true);
        }
        onLoaded?.Invoke(popup);
        return popup;
    }

    /// <summary>A new popup of type T under this manager from the prefab at path, not yet initialised; null when the prefab is missing.</summary>
    T CreatePopup<T>(string path) where T : PopupBase
    {
        T prefab = LoadPrefab.Instance.Load<T>(path);
        return prefab == null ? null : Instantiate(prefab, transform);
    }

    /// <summary>
    /// The popup of type T already under this manager (open or hidden), as the GetPopup* getters
    /// find it; false when none has been built yet.
    /// </summary>
    public bool TryGetPopup<T>(out T popup) where T : PopupBase
    {
        popup = gameObject.GetComponentInChildren<T>(true);
        return popup != null;
    }

    /// <summary>
    /// Whether the background block is up: some popup under this manager is open.
    /// </summary>
    public bool IsActiveBgBlock()
    {
        return gameObject.GetComponentInChildren<PopupBase>(false) != null;
    }

    /// <summary>
    /// Whether the wait overlay is up: put up by showBlur when a request goes to the server (area
    /// change, revival); area items ignore clicks while it is up. The server's answer (the map's
    /// INFOR_ROOM, the revival) takes it down.
    /// </summary>
    public bool isBlur;

    public void showBlur()
    {
        isBlur = true;
    }

    /// <summary>
    /// Takes the dim background down where no popup holds it: CanvasNotice's block follows
    /// whether a popup is open.
    /// </summary>
    public void HideDim()
    {
        CanvasNotice.Instance.CheckBlock();
    }

    /// <summary>
    /// Banner with the name of the map a gate leads to, shown while the player stands in the gate
    /// (EdgeOutSide); its objects are set on the scene's UiManager, none are assigned in the sources.
    /// </summary>
    [SerializeField] GameObject _mapInfoPopup;
    [SerializeField] TMPro.TMP_Text _txtMapInfoName;
    /// <summary>
    /// Mark shown on the banner when the map is a city.
    /// </summary>
    [SerializeField] GameObject _mapInfoNote;

    /// <summary>
    /// Notice panel of the scene's UiManager, hidden by GiaTocThongTin; none is assigned in the sources.
    /// </summary>
    public GameObject panelThongBao;

    public void ShowMapInfoPopup(string nameMap, bool isNote)
    {
        _txtMapInfoName.text = nameMap;
        _mapInfoNote.SetActive(isNote);
        _mapInfoPopup.SetActive(true);
    }

    public void HideMapInfoPopup()
    {
        _mapInfoPopup.SetActive(false);
    }

    /// <summary>
    /// Whether the welcome paper is up; gates (EdgeOutSide) do not fire while it is. Nothing in
    /// the sources opens one yet.
    /// </summary>
    public bool PaperWelcomeOpen;

    public bool IsPaperWelcomeOpen()
    {
        return PaperWelcomeOpen;
    }

    /// <summary>
    /// Set when the player walks into a gate (EdgeOutSide) to change map: no item is held and no
    /// equipment unpacked meanwhile. Nothing in the sources reads it yet.
    /// </summary>
    public bool NotholdItemNoUnpackEquipment;

    public void SetNotholdItemNoUnpackEquipment(bool b)
    {
        NotholdItemNoUnpackEquipment = b;
    }

    /// <summary>
    /// Hides every open popup under this manager except keep.
    /// </summary>
    public void HideAllPopupNontPopup(PopupBase keep)
    {
        foreach (PopupBase popup in gameObject.GetComponentsInChildren<PopupBase>(false))
        {
            if (popup != keep)
            {
                popup.Hide();
            }
        }
    }
    /// <summary>
    /// Hides (true) or shows (false) the weekly-offer tab under this manager, when one is built.
    /// </summary>
    public void HideTabKhuyenMaiTuan(bool hide)
    {
        TabKhuyenMaiTuan tab = GetPopup<TabKhuyenMaiTuan>();
        if (tab != null)
        {
            tab.gameObject.SetActive(!hide);
        }
    }
}
