using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Leaderboard tab; each Show asks the server again for the player's rank and the leaderboard.
/// </summary>
public class DaiChienBxh : PopupBase
{
    public override void Close()
    {
        base.Close();
        // Pooling waits for the 0.7 scale tween to finish.
        panel.GetComponent<RectTransform>().DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.1f).OnComplete(() =>
        {
            Manager.ObjectPoolManager.Gi().ClosePopup(this.gameObject);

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
        Canvas = UiManagerCanvas.transform.parent.parent.GetComponent<Canvas>();
        base.Show();
        SocketSend.KvkGetMyRank();
        SocketSend.LeaderBoard();

    }
}
