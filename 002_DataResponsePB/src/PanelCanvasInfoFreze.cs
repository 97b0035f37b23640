/*
 * Gives access to six child panels under this transform, each through the inherited GetPanel with
 * a StringConfig name and a field passed by ref. Unlike the other canvas panel, Start keeps the
 * base startup by calling base.Start(), then caches this object's RectTransform for GetRect. Init
 * and Dispose are left empty.
 */
using UnityEngine;

public class PanelCanvasInfoFreze : Panelbase
{
    private RectTransform _thisRect;
    private PanelActionBtn panelActionBtn;
    private PanelNhiemVuVaToDoi panelNhiemVuVaToDoi;
    private PanelPbBoss panelPbBoss;
    private PanelJoystick panelJoystick;
    private PanelMiniMap panelMiniMap;

    private PanelFusionEfx _panelFusionEfx;

    protected override void Start()
    {
        base.Start();

        // Caching here avoids a GetComponent call on each GetRect.
        _thisRect = gameObject.GetComponent<RectTransform>();
    }

    public override void Init()
    {
    }

    public override void Dispose()
    {
    }

    public PanelActionBtn GetPanelActionBtn()
    {
        return GetPanel(ref panelActionBtn, StringConfig.BTN_ACTION, transform);
    }

    public PanelMiniMap GetPanelMiniMap()
    {
        return GetPanel(ref panelMiniMap, StringConfig.MINI_MAP, transform);
    }

    public PanelFusionEfx GetPanelFusionEfx()
    {
        return GetPanel(ref _panelFusionEfx, StringConfig.ACTION_FUSION_EFX, transform);
    }
    
    public PanelNhiemVuVaToDoi GetPanelNhiemVuVaToDoi()
    {
        return GetPanel(ref panelNhiemVuVaToDoi, StringConfig.PANEL_NHIEMVU_VA_TODOI, transform);
    }

    public PanelPbBoss GetPanelPbBoss()
    {
        return GetPanel(ref panelPbBoss, StringConfig.PANEL_PBBOS, transform);
    }

    public PanelJoystick GetPanelJoystick()
    {
        return GetPanel(ref panelJoystick, StringConfig.PANEL_JOY_STICK, transform);
    }

    public RectTransform GetRect()
    {
        // Another component can call GetRect before Start has run, so the RectTransform is fetched
        // here when the cached reference is still null.
        if(_thisRect==null) _thisRect = gameObject.GetComponent<RectTransform>();
        return _thisRect;
    }
}
