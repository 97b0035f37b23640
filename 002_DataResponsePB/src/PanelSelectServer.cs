using System.Collections.Generic;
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

    /// <summary>
    /// The game servers to choose from: the one the server address setting (ServerConfigs) names.
    /// </summary>
    public List<ServerInfo> listServer = new List<ServerInfo>();
    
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

    /// <summary>
    /// Shows the server list in place of the other login-scene panels.
    /// </summary>
    public void ShowListSever()
    {
        StartMenuManager.Instance.ActiveServerPanel();
    }

    /// <summary>
    /// Builds one BtnSellectServer per server, the first time the list is shown.
    /// </summary>
    public void ActiveGroup()
    {
        if (firstInit)
        {
            return;
        }
        firstInit = true;
        listServer.Add(new ServerInfo
        {
            id = 1,
            serverName = "Máy chủ 1",
            ip = ServerConfigs.IP_TCP,
            port = ServerConfigs.PORT_TCP,
            open = 1
        });
        foreach (ServerInfo info in listServer)
        {
            Instantiate(btnServerPrefab, contentServer).GetComponent<BtnSellectServer>().Init(info);
        }
    }
}
