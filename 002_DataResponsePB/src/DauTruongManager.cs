using DataResponsePB;

/// <summary>
/// State of the arena (Đấu trường / ĐHVT) shared by its screens: registration and entry requests,
/// the board last chosen, and the player's cached row on it.
/// </summary>
public class DauTruongManager
{
    private static DauTruongManager _instance;

    public static DauTruongManager Instance => _instance ??= new DauTruongManager();

    /// <summary>
    /// Board the ranking tab opens on.
    /// </summary>
    public RankingState CurrentRankingState = RankingState.TOP_DAU_TRUONG;

    /// <summary>
    /// The player's own row on the board, null until it arrives.
    /// </summary>
    public RankPB userXepHang;

    /// <summary>
    /// Registers the player for the arena; the registrant count comes back on
    /// UiManager's SoLuongPLayerVoDai bus.
    /// </summary>
    public void BaoDanhDauTruong()
    {
        UiManager.Instance.AddHandleSoLuongPLayerVoDai(UpdateSoLuong);
        NetworkManager.Instance.SendOut(5, CMDClient.DANG_KI_SYVAZA_CONG_VO_DAI);
    }

    /// <summary>
    /// Joins the ordinary arena once registration time is over.
    /// </summary>
    public void JoinDauTruongThuong()
    {
        NetworkManager.Instance.SendOut(5, CMDClient.DANG_KI_SYVAZA_CONG_VO_DAI);
    }

    public void RemoveEvent()
    {
        UiManager.Instance.RemoveHandleSoLuongPLayerVoDai(UpdateSoLuong);
    }

    private int soLuongDangKy;

    private void UpdateSoLuong(PBInt pb)
    {
        soLuongDangKy = pb.Value;
    }
}
