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
    }

    /// <summary>
    /// Finds the popup of type T under this manager, or builds it from the prefab at path
    /// (Resources) and hands it this manager; then passes it to onLoaded.
    /// </summary>
    T LoadPopup<T>(string path, UnityEngine.Events.UnityAction<T> onLoaded) where T : PopupBase
    {
        T popup = gameObject.GetComponentInChildren<T>(true);
        if (popup == null)
        {
            T prefab = LoadPrefab.Instance.Load<T>(path);
            if (prefab == null)
            {
                return null;
            }
            popup = Instantiate(prefab, transform);
            popup.Init(this);
        }
        onLoaded?.Invoke(popup);
        return popup;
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
}
