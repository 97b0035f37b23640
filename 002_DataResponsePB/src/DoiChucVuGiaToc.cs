/*
 * Popup that sets a guild member's rank. Show(long) stores the member id, Show turns off the
 * button for the rank in GuildAPI.infoCharacterService.Type, and each of the four buttons sends
 * CHANGE_PERMISSION_GUILD with that id and the chosen rank. SendChucVu checks the same Type again
 * before sending, so choosing the rank already held gives a notice instead of a request. Nothing
 * here closes the popup after a send; only btnClose does.
 */
using DataResponsePB;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class DoiChucVuGiaToc : PopupBase
{
	[SerializeField]
	private Button btnClose;

	[SerializeField]
	private Button TocTruong;

	[SerializeField]
	private Button TocPho;

	[SerializeField]
	private Button TruongLao;

	[SerializeField]
	private Button SyvazaVien;

	/// <summary>
	/// Set by Show(long) and sent as the PBIntLong Value. Calling the plain Show keeps whatever id
	/// was stored last.
	/// </summary>
	private long idPlayer;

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
		// Each button plays the click sound first. The numbers 1 to 4 passed on match the cases in
		// SendChucVu.
		this.btnClose.onClick.AddListener(delegate
		{
			AudioManager.Instance.PlayClickUI();
			Close();
		});
		this.TocTruong.onClick.AddListener(delegate
		{
			AudioManager.Instance.PlayClickUI();
			this.SendChucVu(1);
		});
		this.TocPho.onClick.AddListener(delegate
		{
			AudioManager.Instance.PlayClickUI();
			this.SendChucVu(2);
		});
		this.TruongLao.onClick.AddListener(delegate
		{
			AudioManager.Instance.PlayClickUI();
			this.SendChucVu(3);
		});
		this.SyvazaVien.onClick.AddListener(delegate
		{
			AudioManager.Instance.PlayClickUI();
			this.SendChucVu(4);
		});
	}

	public void Show(long Id)
	{
		// The id is stored before Show so that any button pressed afterwards sends it.
		this.idPlayer = Id;
		this.Show();
	}

	public override void Show()
	{
		base.Show();
		this.LoadPosition();
	}

    /// <summary>
    /// Each button sends its ChucVuGiaToc rank with the member's id (PBIntLong Key/Value).
    /// </summary>
    private void SendChucVu(int type)
    {
        // Key is set before the check on every branch, but the message is sent only when Type
        // differs from that rank. A type outside 1 to 4 sends nothing.
        var sender = new PBIntLong();
        sender.Value = this.idPlayer;
        switch (type)
        {
            case 1:
                sender.Key = (int)ChucVuGiaToc.BANG_CHU;
                // For example, with Type equal to BANG_CHU, pressing TocTruong shows
                // cant_change_the_leader_position and nothing is sent.
                if (GuildAPI.infoCharacterService.Type == (int)ChucVuGiaToc.BANG_CHU)
                {
                    CanvasNotice.Instance.ShowTextNotice("cant_change_the_leader_position");
                }
                else
                {
                    NetworkManager.Instance.SendOut(sender, NetworkManager.GameServerTarget, CMDClient.CHANGE_PERMISSION_GUILD);
                }

                break;
            case 2:
                sender.Key = (int)ChucVuGiaToc.PHO_BANG;
                if (GuildAPI.infoCharacterService.Type == (int)ChucVuGiaToc.PHO_BANG)
                {
                    CanvasNotice.Instance.ShowTextNotice("cant_change_the_deputy_position");
                }
                else
                {
                    NetworkManager.Instance.SendOut(sender, NetworkManager.GameServerTarget, CMDClient.CHANGE_PERMISSION_GUILD);
                }

                break;
            case 3:
                sender.Key = (int)ChucVuGiaToc.TRUONG_LAO;
                if (GuildAPI.infoCharacterService.Type == (int)ChucVuGiaToc.TRUONG_LAO)
                {
                    CanvasNotice.Instance.ShowTextNotice("cant_change_the_elder_position");
                }
                else
                {
                    NetworkManager.Instance.SendOut(sender, NetworkManager.GameServerTarget, CMDClient.CHANGE_PERMISSION_GUILD);
                }

                break;
            case 4:
                sender.Key = (int)ChucVuGiaToc.MEMBER;
                if (GuildAPI.infoCharacterService.Type == (int)ChucVuGiaToc.MEMBER)
                {
                    CanvasNotice.Instance.ShowTextNotice("cant_change_the_member_position");
                }
                else
                {
                    NetworkManager.Instance.SendOut(sender, NetworkManager.GameServerTarget, CMDClient.CHANGE_PERMISSION_GUILD);
                }
                break;
        }
    }

	/// <summary>
	/// The member's present position cannot be chosen again: its button is turned off.
	/// </summary>
	private void LoadPosition()
	{
		// Type is read only when the popup shows. If it changes while the popup is open, the
		// buttons keep their states, but SendChucVu's own check still applies.
		this.TocTruong.interactable = GuildAPI.infoCharacterService.Type != (int)ChucVuGiaToc.BANG_CHU;
		this.TocPho.interactable = GuildAPI.infoCharacterService.Type != (int)ChucVuGiaToc.PHO_BANG;
		this.TruongLao.interactable = GuildAPI.infoCharacterService.Type != (int)ChucVuGiaToc.TRUONG_LAO;
		this.SyvazaVien.interactable = GuildAPI.infoCharacterService.Type != (int)ChucVuGiaToc.MEMBER;
	}
}
