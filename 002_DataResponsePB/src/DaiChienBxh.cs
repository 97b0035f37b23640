/*
 * A popup panel that, on every Show, asks GameManager for the leaderboard of
 * RankingState.TOP_DAI_CHIEN_GIA_TOC_WEEK. On Close it shrinks to 70% over 0.1 s and then
 * deactivates.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class DaiChienBxh : PopupBase
{
    /// <summary>
    /// The popup's panel (scaled on open and close) and the canvas it lives on.
    /// </summary>
    [SerializeField]
    private GameObject panel;

    private Canvas Canvas;

    public override void Close()
    {
        base.Close();
        panel.GetComponent<RectTransform>().DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.1f).OnComplete(() =>
        {
            gameObject.SetActive(false);

        });
    }

    public override void Dispose()
    {
        base.Dispose();
    }

    public override void Init(UiManager _uiManager)
    {
        base.Init(_uiManager);

    }

    public override void Show()
    {
        Canvas = uiManager.transform.parent.parent.GetComponent<Canvas>();
        base.Show();
        // A fresh request goes out on each Show, for example each time DaiChien selects tab 2.
        GameManager.Instance.SendGetLeaderBoard(RankingState.TOP_DAI_CHIEN_GIA_TOC_WEEK);

    }
}
