/*
 * A popup whose three action buttons each send CMDClient.CLIENT_DAI_CHIEN_USE_SKILL through
 * GameManager with a one-element integer list and then close it. A fourth button only closes it.
 * Init binds every handler and skips any button left unassigned.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PopupPhuPhepSaoDen : PopupBase
{
    [SerializeField]
    Button btnClose;
    [SerializeField]
    Button btnPPHp;
    [SerializeField]
    Button btnPPKi;
    [SerializeField]
    Button btnPPAtk;


    public override void Close()
    {
        base.Close();
    }

    public override void Dispose()
    {
        base.Dispose();
    }

    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);
        if (btnClose != null)
        {
            // Clearing listeners first means a second Init call rebinds rather than adding a
            // second handler.
            btnClose.onClick.RemoveAllListeners();
            btnClose.onClick.AddListener(delegate
            {
                Close();
            });
        }

        if (btnPPHp != null)
        {
            btnPPHp.onClick.RemoveAllListeners();
            btnPPHp.onClick.AddListener(delegate
            {
                // The integer is what tells the buttons apart: 1 here, 2 for btnPPKi and 0 for
                // btnPPAtk.
                GameManager.Instance.SendCommon(CMDClient.CLIENT_DAI_CHIEN_USE_SKILL, new List<int> { 1 });
                // The popup is closed right after sending, without waiting for
                // a reply.
                Close();
            });
        }
        if (btnPPKi != null)
        {
            btnPPKi.onClick.RemoveAllListeners();
            btnPPKi.onClick.AddListener(delegate
            {
                GameManager.Instance.SendCommon(CMDClient.CLIENT_DAI_CHIEN_USE_SKILL, new List<int> { 2 });
                Close();
            });
        }
        if (btnPPAtk != null)
        {
            btnPPAtk.onClick.RemoveAllListeners();
            btnPPAtk.onClick.AddListener(delegate
            {
                GameManager.Instance.SendCommon(CMDClient.CLIENT_DAI_CHIEN_USE_SKILL, new List<int> { 0 });
                Close();
            });
        }

    }

    public override void Show()
    {
        base.Show();
    }
}
