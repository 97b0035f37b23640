using DataResponsePB;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Popup for setting the rank of the member whose id was passed to Show(long).
/// </summary>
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
		this.idPlayer = Id;
		this.Show();
	}

	public override void Show()
	{
		base.Show();
		this.LoadPosition();
	}

    /// <summary>
    /// Buttons 1 to 3 send the same type number; button 4 sends 0 for a plain member.
    /// </summary>
    private void SendChucVu(int type)
    {
        var sender = SendData<GuildChangeMemberTypeRequest>.Create();
        sender.CharacterId = this.idPlayer;
        sender.Id = (int)GuildAPI.infoCharacterService.Id;
        switch (type)
        {
            case 1:
                sender.Type = 1;
                // Each check compares infoCharacterPB.Type with the target rank and blocks sending
                // when they match, showing a notice instead.
                if (GuildAPI.infoCharacterService.Type == (int)InfoCharacterPB.GuildType.GUILD_LEADER)
                {
                    UiManager.Instance.ShowNotice("cant_change_the_leader_position");
                }
                else
                {
                    sender.Send();
                }

                break;
            case 2:
                sender.Type = 2;
                if (GuildAPI.infoCharacterService.Type == (int)InfoCharacterPB.GuildType.GUILD_DEP_LEADER)
                {
                    UiManager.Instance.ShowNotice("cant_change_the_deputy_position");
                }
                else
                {
                    sender.Send();
                }

                break;
            case 3:
                sender.Type = 3;
                if (GuildAPI.infoCharacterService.Type == (int)InfoCharacterPB.GuildType.GUILD_SENIOR_OFFICER)
                {
                    UiManager.Instance.ShowNotice("cant_change_the_elder_position");
                }
                else
                {
                    sender.Send();
                }

                break;
            case 4:
                sender.Type = 0;
                if (GuildAPI.infoCharacterService.Type == (int)InfoCharacterPB.GuildType.GUILD_MEMBER)
                {
                    UiManager.Instance.ShowNotice("cant_change_the_member_position");
                }
                else
                {
                    sender.Send();
                }
                break;
        }
    }
}
