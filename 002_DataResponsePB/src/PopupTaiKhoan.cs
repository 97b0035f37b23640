/*
 * Shows the account popup for the local player. Init wires the close and change-password buttons,
 * and each Show refills the labels: the user name with the platform, the character name and the
 * id, all taken from GameManager. Show also decides whether the change-password button appears and
 * where the verify button sits. The avatar sprite is loaded from a bundle path built from the
 * character type. ChangePass opens a six-character password input and sends the typed value
 * through GameManager.Instance.DoiMatKhauLv2, raising PopupRightSide.chatHint while the input is
 * open and lowering it on No.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Cysharp.Threading.Tasks;

public class PopupTaiKhoan : PopupBase
{
	public Button btnClose;

	public Button btnClose2;

	public Image avatar;

	public TextMeshProUGUI TaiKhoan;

	public TextMeshProUGUI TaiKhoan2;

	public TextMeshProUGUI MayChu;

	public TextMeshProUGUI fakeId;

	public Button btnDangXuat;

	public Button btnDoiMK;

	public Button btnXacThuc;

	public Button btnDoiMKLv2;

	public Button btnSetPassLv2;

	public override void Close()
	{
		base.Close();
	}

	public override void Dispose()
	{
		base.Dispose();
	}

	/// <summary>
	/// Must run before Show. Each call adds another listener to the same buttons.
	/// </summary>
	public override void Init(UiManager _uiManager)
	{
		base.Init(_uiManager);
		btnClose.onClick.AddListener(Close);
		btnClose2.onClick.AddListener(Close);
		// The change-password popups come back to this one when they close.
		btnDoiMK.onClick.AddListener(delegate
		{
			// This popup closes before uiManager is asked for the change-password popup.
			Close();
			uiManager.ShowPopupDoiMk();
		});
		btnDoiMKLv2.onClick.AddListener(delegate
		{
			Close();
			uiManager.ShowPopupDoiMkLv2();
		});
	}

	public override void Show()
	{
		base.Show();
		this.TaiKhoan.text = string.Format("Tài khoản: <color=#FFFFFF>{0}</color>", GameManager.PlayerDataPB.userName + "("+GameManager.Platform.ToString()+")");
		this.TaiKhoan2.text = string.Format("Tên nhân vật: <color=#FFFFFF>{0}</color>", GameManager.Instance.GetMyName());
		this.fakeId.text = string.Format("ID: <color=#FFFFFF>{0}</color>", GameManager.Instance.GetMyId());
		// flag ends true only when ChecLienKetTaiKhoan reports a linked account and the
		// saveAccountTextCoHoaV2 key holds a non-empty string. Every other path leaves it false.
		bool flag = false;
		bool flag2 = GameManager.Instance.ChecLienKetTaiKhoan();
		if (flag2)
		{
			bool flag3 = PlayerPrefs.HasKey("saveAccountTextCoHoaV2");
			if (flag3)
			{
				flag = (PlayerPrefs.GetString("saveAccountTextCoHoaV2") != "");
			}
			else
			{
				flag = false;
			}
		}
		else
		{
			flag = false;
		}
		// Offline players with no saved linked account lose the change-password button, and the
		// verify button moves right. Its x becomes Screen.width - width/1.5 instead of
		// Screen.width - width*1.5; for a 300-wide button on a 1920 screen that is 1720 rather
		// than 1470.
		bool flag4 = !flag && GameManager.Platform == Platform_online.OFFLINE;
		if (flag4)
		{
			this.btnDoiMK.gameObject.SetActive(false);
			this.btnXacThuc.transform.localPosition = new Vector2(Screen.width - this.btnXacThuc.GetComponent<RectTransform>().sizeDelta.x / 1.5f, this.btnXacThuc.transform.localPosition.y);
		}
		else
		{
			this.btnDoiMK.gameObject.SetActive(true);
			this.btnXacThuc.transform.localPosition = new Vector2(Screen.width - this.btnXacThuc.GetComponent<RectTransform>().sizeDelta.x * 1.5f, this.btnXacThuc.transform.localPosition.y);
		}
		// MayChu gets the same id as fakeId, without the color tag.
		this.MayChu.text = "ID: " + GameManager.Instance.GetMyId();
		this.SetAvatar(GameManager.Instance.MyPlayerRef.GetProperties());
	}

	public void SetAvatar(PlayerProperties playerProperties)
	{
        // Cleared before the load, so if LoadAsset throws, the previous character's head is not
        // left showing.
        this.avatar.GetComponent<Image>().sprite = null;
        // The path is the folder plus the numeric TypeCharacter; type 3 gives Main/Sprites/head/3.
        string text = "Main/Sprites/head/" + (int)playerProperties.TypeCharacter;
        ((Action<Sprite>)delegate(Sprite sprite)
        {
            try
            {
                this.avatar.sprite = sprite;
            }
            catch (Exception ex)
            {
            }
        })(BundleManager.Instance.LoadAsset<Sprite>(text));
    }

	/// <summary>
	/// Asks for confirmation, then opens ChangePass with an empty string as txt.
	/// </summary>
	public void SetPassLv2()
	{
        Action callback = delegate ()
        {
            this.ChangePass(string.Empty);
        };
        CanvasNotice.Instance.ShowNoticeYesNo("Thay đổi mật khẩu cấp 2?", callback.Invoke, null);
    }

	public void ChangePass(string txt)
	{
		PopupRightSide.chatHint = true;
		CanvasNotice.Instance.ShowNoticeInputFieldYesNo(
		"Mật khẩu cấp 2", maxCharacterCount: 6, type: TMP_InputField.ContentType.Password, YesTxt: "Xác nhận", NoTxt: "Đóng", NoAction: delegate(string v)
		{
			PopupRightSide.chatHint = false;
		}, YesAction: delegate(string v)
		{
			Action onSuccess = delegate ()
			{
				// Saves, under changePassLv2 plus the user name, the player Id, an underscore, the
				// result of MathCalc.GetMd5Hash on the typed value and a fixed suffix. The button
				// is then relabelled and rebound to reopen ChangePass with the same txt.
				PlayerPrefs.SetString("changePassLv2" + GameManager.PlayerDataPB.userName, new StringBuilder().Append(GameManager.PlayerDataPB.Id).Append("_").Append(MathCalc.GetMd5Hash(v)).Append("#carot#first#pass").ToString());
				InfomationManager.PlayerLoginSuccess();
				PopupRightSide.chatHint = false;
				this.btnDoiMKLv2.image.color = Color.white;
				this.btnDoiMKLv2.transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = "Đổi mật khẩu level 2";
				this.btnDoiMKLv2.onClick.RemoveAllListeners();
				this.btnDoiMKLv2.onClick.AddListener(delegate ()
				{
					this.ChangePass(txt);
				});
			};
			Action onError = delegate ()
			{
				PopupRightSide.chatHint = false;
			};
			// Passes txt, the value ChangePass was called with, and v, the text typed into the
			// input.
			GameManager.Instance.DoiMatKhauLv2(txt, v);
		});
	}
}
