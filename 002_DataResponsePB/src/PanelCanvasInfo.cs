/*
 * Gives access to four child panels placed under this panel's transform. Each getter passes its
 * backing field by ref to the inherited GetPanel, along with a name from StringConfig, so the
 * helper can assign that field. Init stores the UiManager singleton in the inherited uiManager.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class PanelCanvasInfo : Panelbase
{
    /// <summary>
    /// Public, so Unity serializes it and it can be assigned in the Inspector before any lookup.
    /// </summary>
    public PanelInfoCharacter panelInfoCharacter;
    private PanelServerNote panelServerNote;
    private PanelBtnFunction panelBtnFunction;
    private PanelMiniChat panelMiniChat;


    /// <summary>
    /// This override is empty and does not call base.Start(), so the base startup logic does not
    /// run for this panel.
    /// </summary>
    protected override void Start()
    {

    }
    public override void Dispose()
    {
    }

    public override void Init()
    {
        uiManager = UiManager.Instance;
    }

    public PanelInfoCharacter GetInfoCharacter()
    {
        return GetPanel(ref panelInfoCharacter, StringConfig.INFO_CHARACTER, transform);
    }

    public PanelBtnFunction GetPanelBtnFunction()
    {
        return GetPanel(ref panelBtnFunction, StringConfig.BTN_FUNCTION, transform);
    }

    public PanelServerNote GetPanelServerNote()
    {
        return GetPanel(ref panelServerNote, StringConfig.SERVER_NOTE, transform);
    }
    public PanelMiniChat GetPanelMiniChat()
    {
        return GetPanel(ref panelMiniChat, StringConfig.MINI_CHAT, transform);
    }
}
