using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using JalnoVia.DesignPattern;

/// <summary>
/// Single instance reached through Singleton. InitServer only shows the panel.
/// </summary>
public class PanelSelectServer : Singleton<PanelSelectServer>
{
    [SerializeField] private GameObject btnServerPrefab;
    [SerializeField] private Transform contentServer;

    [SerializeField] private Button btnHome;
    
    private bool firstInit = false;
    
    private void Start()
    {
        btnHome.onClick.AddListener(delegate
        {
        });
    }

    public void InitServer()
    {
        // Activates this object, so a disabled panel runs its Start the first time it is enabled.
        gameObject.SetActive(true);
    }
}
