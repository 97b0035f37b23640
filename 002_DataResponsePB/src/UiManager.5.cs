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
}
