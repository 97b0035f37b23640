/*
 * NPC dialogue popup: SetupShowChat stores the chat data, shows the NPC's avatar and next chat
 * line, labels up to six action buttons from the chat's action codes, and plays an opening
 * animation. Clicking an action button runs a GameManager or UiManager call chosen by its code and
 * then relabels the buttons, while the accept button branches on idMison. SetShowMisson pops up a
 * second panel, and once its tween ends LoadTextChatMision writes the NPC's mission name, steps
 * and rewards into it. Close returns the object to the pool, and nothing here resets npcChat or
 * lineChatCount, so a reused popup keeps them.
 */
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PopupNpcChat : PopupBase
{
	[SerializeField]
	private Button btnClose;

	[SerializeField]
	private Button btnMisson;

	[SerializeField]
	private List<Button> listBtnActions;

	/// <summary>
	/// At 0, LoadTextChatMision shows the first of the NPC's missions that has rewards, and the
	/// accept button starts the tutorial.
	/// </summary>
	private int idMison;

	private Transform chatTrans;

	private Transform missonTrans;

	[Header("Npc Chat")]
	private NpcChatDataJson npcChat;

	/// <summary>
	/// Index of the next chat line; it cycles 0, 1, 0, 1 across LoadTextChat calls.
	/// </summary>
	private int lineChatCount;

	[SerializeField]
	private Image avatar;

	[SerializeField]
	private TextMeshProUGUI textChat;

	[SerializeField]
	private TextMeshProUGUI textMison;

	[Header("Npc Mision")]
	[SerializeField]
	private TextMeshProUGUI textMision;

	[SerializeField]
	private Button btnAccecpMision;

	public override void Close()
	{
		JalnoVia.DesignPattern.PoolingObject.Instance.ReturnObject(this);
	}

	public override void Dispose()
	{
	}

	public override void Init(UiManager _uiManager)
	{
		// This depends on the prefab layout: children 0 and 1 of the first child are the chat
		// panel and the mission panel.
		chatTrans = base.transform.GetChild(0).GetChild(0);
		missonTrans = base.transform.GetChild(0).GetChild(1);
		foreach (Button ations in listBtnActions)
		{
			// The button's sibling index selects its action code, so the buttons must sit in the
			// same order as listBtnActions, which LoadActionBtn indexes by i.
			int i = ations.transform.GetSiblingIndex();
			ations.onClick.AddListener(delegate
			{
				// Codes 1 to 4 run a call; other codes, such as 5 to 7 that LoadActionBtn labels,
				// only lead to the relabel below.
				switch (npcChat.action[i])
				{
				case 1:
					Close();
					GameManager.Instance.MyPlayerRef.OpenMapHome(showNpcChat: false);
					break;
				case 2:
					UiManager.Instance.ShowMapNangCaoCapDo(new NpcCardInfo { BasicNpcCard = GameManager.Instance.GetNpcCardInfoById(npcChat.npcId) });
					break;
				case 3:
					GameManager.Instance.GetMyDauThanInfo();
					break;
				case 4:
					GameManager.Instance.GetMyCardInfo();
					break;
				}
				// Relabeling reads any state the labels depend on again, such as IS_AUTO_TRAIN for
				// code 3.
				LoadActionBtn();
			});
		}
		btnMisson.onClick.AddListener(delegate
		{
			Close();
			UiManager.Instance.ShowTabNhiemVu();
		});
		btnAccecpMision.onClick.AddListener(delegate
		{
			AudioManager.Instance.PlayClickUI();
			// Values -2 to -5 each switch the player's machine to a configured name, show a notice
			// and open the form with 1. A value of 1 does nothing, and any other value, 0
			// included, closes the popup and starts the tutorial.
			switch (idMison)
			{
			case -2:
				GameManager.Instance.MyPlayerRef.ChangeMachine(StringConfig.GetString("txt_NPC_Kevin"));
				CanvasNotice.Instance.ShowTextNotice(StringConfig.GetString("txt_Quay_Lai_NPC"));
				UiManager.Instance.ShowCsbForm(1);
				break;
			case -3:
				GameManager.Instance.MyPlayerRef.ChangeMachine(StringConfig.GetString("txt_UDE_Apr"));
				CanvasNotice.Instance.ShowTextNotice(StringConfig.GetString("txt_Quay_Lai_NPC"));
				UiManager.Instance.ShowCsbForm(1);
				break;
			case -4:
				GameManager.Instance.MyPlayerRef.ChangeMachine(StringConfig.GetString("txt_Ngan_Thang"));
				CanvasNotice.Instance.ShowTextNotice(StringConfig.GetString("txt_Quay_Lai_NPC"));
				UiManager.Instance.ShowCsbForm(1);
				break;
			case -5:
				GameManager.Instance.MyPlayerRef.ChangeMachine(StringConfig.GetString("txt_Tay_Du_Ky"));
				CanvasNotice.Instance.ShowTextNotice(StringConfig.GetString("txt_Quay_Lai_NPC"));
				UiManager.Instance.ShowCsbForm(1);
				break;
			default:
			{
				Close();
				var character = GameManager.Instance.MyPlayerRef.GetMyProperties();
				TutorialController.Instance.StartTutorial(character);
				break;
			}
			case 1:
				break;
			}
		});
	}

	public override void Show()
	{
		// Without an argument the first entry of NpcChats is shown, and this overload does not
		// call base.Show.
		SetupShowChat(GameManager.Instance.NpcChats[0]);
	}

	/// <summary>Opens with the given chat (the server's line or question).</summary>
	public void Show(NpcChatDataJson _npcChat)
	{
		base.Show();
		SetupShowChat(_npcChat);
	}

	public void SetupShowChat(NpcChatDataJson _npcChat)
	{
		// Every opening resets npcIdShowMapDetailKick; chats with npcId 1 also clear
		// _IsMoveSceneIsClan.
		GameManager.Instance.npcIdShowMapDetailKick = -1;
		if (_npcChat.npcId == 1)
		{
			GameManager.Instance._IsMoveSceneIsClan = false;
		}
		npcChat = _npcChat;
		LoadTextChat();
		LoadActionBtn();
		// These change the font's material, which is shared with other texts that use the same
		// font.
		textMison.font.material.SetColor("_GlowColor", Utils.HexToColor("#C86942"));
		textMison.font.material.SetColor("_UnderlayColor", Utils.HexToColor("#633322"));
		textMison.font.material.SetFloat("_UnderlayDilate", -0.3f);
		// Three chained tweens on the popup: scale Y from 0 to 1, rise from -500 to overshoot 13,
		// then settle at 0. That takes about 0.2s in all.
		base.transform.localScale = new Vector3(1f, 0f, 1f);
		Tween iTween = base.transform.DOScale(new Vector3(1f, 1f, 1f), 0.07f).SetDelay(0f);
		iTween.Play();
		iTween.OnComplete(delegate
		{
			base.transform.localPosition = new Vector3(0f, -500f, 0f);
			Tween iTween2 = base.transform.DOLocalMove(new Vector3(0f, 13f, 0f), 0.1f).SetDelay(0f);
			iTween2.Play();
			iTween2.OnComplete(delegate
			{
				Tween iTween3 = base.transform.DOLocalMove(new Vector3(0f, 0f, 0f), 0.03f).SetDelay(0f);
				iTween3.Play();
				iTween3.OnComplete(delegate
				{
				});
			});
		});
	}

	public void LoadTextChat()
	{
		avatar.sprite = AvatarManager.Instance.GetAvataAsset(npcChat.npcId);
		Image image = avatar;
		// Avatars default to position (120, 135) at scale 0.7; npcId 53 and 58 use (100, 35) at
		// scale 0.8.
		float x = 120f;
		float y = 135f;
		Vector3 localScale = new Vector3(0.7f, 0.7f, 0.7f);
		int npcID = npcChat.npcId;
		if (npcID != 53)
		{
			if (npcID == 58)
			{
				x = 100f;
				y = 35f;
				localScale = new Vector3(0.8f, 0.8f, 0.8f);
			}
		}
		else
		{
			x = 100f;
			y = 35f;
			localScale = new Vector3(0.8f, 0.8f, 0.8f);
		}
		image.rectTransform.anchoredPosition = new Vector2(x, y);
		avatar.transform.localScale = localScale;
		// npcChat.chats needs at least two lines once lineChatCount has reached 1, and that count
		// carries over between chats.
		textChat.text = npcChat.chats[lineChatCount];
		// Running tweens are killed first so an earlier pop does not compete with the new one; the
		// panel then grows from 0 to 1 over 0.7s after a 0.2s delay.
		chatTrans.DOKill();
		chatTrans.localScale = new Vector3(0f, 0f, 0f);
		chatTrans.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetEase(Ease.OutExpo).SetDelay(0.2f);
		lineChatCount++;
		if (lineChatCount > 1)
		{
			lineChatCount = 0;
		}
		// The mission panel stays hidden at scale 0 until SetShowMisson opens it. Killing its
		// tween also cancels a pending SetShowMisson completion, so that mission text is not
		// written.
		missonTrans.DOKill();
		missonTrans.localScale = new Vector3(0f, 0f, 0f);
	}

	public void LoadActionBtn()
	{
		// Only npcId 13 shows btnMisson.
		switch (npcChat.npcId)
		{
		case 13:
			btnMisson.gameObject.SetActive(value: true);
			break;
		default:
			btnMisson.gameObject.SetActive(value: false);
			break;
		}
		// When this NPC's mission is finished, btnMisson fades to alpha 86 and its Button
		// component is disabled, so clicks are ignored.
		if (GameManager.Instance.NpcMissions.TryGetValue(npcChat.npcId, out NpcMissionState mission) && mission.isFinish)
		{
			btnMisson.GetComponent<Image>().color = new Color32(255, byte.MaxValue, byte.MaxValue, 86);
			btnMisson.enabled = false;
		}
		else
		{
			btnMisson.GetComponent<Image>().color = new Color32(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue);
			btnMisson.enabled = true;
		}
		// Six slots: listBtnActions needs at least six entries, and slots beyond action.Length are
		// hidden. Each label is the Text under the button's second child.
		for (int i = 0; i < 6; i++)
		{
			if (npcChat.action.Length > i)
			{
				listBtnActions[i].gameObject.SetActive(value: true);
				Text componentInChildren = listBtnActions[i].transform.GetChild(1).GetComponentInChildren<Text>();
				componentInChildren.font.material.SetColor("_GlowColor", Utils.HexToColor("#C86942"));
				componentInChildren.font.material.SetColor("_UnderlayColor", Utils.HexToColor("#633322"));
				componentInChildren.font.material.SetFloat("_UnderlayDilate", -0.3f);
				componentInChildren.color = Utils.HexToColor("#FFFFFF");
				switch (npcChat.action[i])
				{
				case 1:
					componentInChildren.text = StringConfig.GetString("txt_Roi_Di");
					break;
				case 2:
					componentInChildren.text = StringConfig.GetString("txt_Dau_Thang_Cap_95") + " "  + GameManager.Instance.GetNpcCardInfoById(npcChat.npcId).npcName;
					break;
				case 3:
					// Code 3's label follows IS_AUTO_TRAIN: the value 1 gives one label and any
					// other value gives the other.
					if (GameManager.Instance.IS_AUTO_TRAIN == 1)
					{
						componentInChildren.text = StringConfig.GetString("txt_Huy_Tap_Luyen");
					}
					else
					{
						componentInChildren.text = StringConfig.GetString("txt_Bat_Dau_Tap_Luyen");
					}
					break;
				case 4:
					componentInChildren.text = StringConfig.GetString("txt_50_CSB");
					break;
				case 5:
					componentInChildren.text = StringConfig.GetString("txt_50_CSB_2");
					break;
				case 6:
					componentInChildren.text = StringConfig.GetString("txt_50_CSB_3");
					break;
				case 7:
					// Code 7 joins a label, the pet caption, another configured string and
					// MyPetAbsorp.
					componentInChildren.text = StringConfig.GetString("txt_50_CSB_4") + GameManager.Instance.MyPetCaption + StringConfig.GetString("2007") + " " + GameManager.Instance.MyPetAbsorp;
					break;
				}
			}
			else
			{
				listBtnActions[i].gameObject.SetActive(value: false);
			}
		}
	}

	public void SetShowMisson(int id, bool isDone)
	{
		// The panel grows over 0.7s after a 0.3s delay, so the text appears about 1s after the
		// call.
		missonTrans.localScale = new Vector3(0f, 0f, 0f);
		missonTrans.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetEase(Ease.OutExpo).SetDelay(0.3f)
			.OnComplete(delegate
			{
				LoadTextChatMision(isDone);
			});
	}

	public void LoadTextChatMision(bool isDone)
	{
		// When the NPC has no entry, textMison gets only the status suffix added at the end.
		if (GameManager.Instance.NpcMissions.ContainsKey(npcChat.npcId))
		{
			foreach (NpcMissionJson value in GameManager.Instance.NpcMissions[npcChat.npcId].missions.Values)
			{
				// When idMison is set, only the mission with that id is written, appended to the
				// current text, and the loop then stops.
				if (idMison != 0)
				{
					if (idMison != value.id)
					{
						continue;
					}
					TextMeshProUGUI textMeshProUGUI = textMison;
					textMeshProUGUI.text = textMeshProUGUI.text + "*" + value.name + "\n";
					{
						foreach (MisionDetailsJson childMission in value.listChildMission)
						{
							TextMeshProUGUI textMeshProUGUI2 = textMison;
							string text = textMeshProUGUI2.text;
							// For example, des "Collect {0}" with numberRequire 3 becomes "
							// Collect 3 : ".
							textMeshProUGUI2.text = text + "  " + childMission.des.Replace("{0}", childMission.numberRequire.ToString()) + " : ";
							// Progress is always written as numberRequire/numberRequire. Its color
							// depends on whether the first reward's level is above 0; a mission
							// without rewards takes the second color.
							if (value.rewards.Count > 0 && value.rewards[0].level > 0)
							{
								TextMeshProUGUI textMeshProUGUI3 = textMison;
								textMeshProUGUI3.text += "<color=#caa64a>" + childMission.numberRequire + "/" + childMission.numberRequire + "</color>";
							}
							else
							{
								TextMeshProUGUI textMeshProUGUI4 = textMison;
								textMeshProUGUI4.text += "<color=#9b4a2b>" + childMission.numberRequire + "/" + childMission.numberRequire + "</color>";
							}
							TextMeshProUGUI textMeshProUGUI5 = textMison;
							textMeshProUGUI5.text += "\n";
						}
						TextMeshProUGUI textMeshProUGUI6 = textMison;
						textMeshProUGUI6.text = textMeshProUGUI6.text + "<color=#475b06>";
						{
							foreach (MisionRewardJson rewardject in value.rewards)
							{
								// Rewards whose infoId is missing from ItemManager.itemInfos are
								// skipped; each other reward prints as "x", the count, a space and
								// the item name, such as "x5 " followed by the name.
								if (ItemManager.itemInfos.ContainsKey(rewardject.infoId))
								{
									TextMeshProUGUI textMeshProUGUI7 = textMison;
									string text = textMeshProUGUI7.text;
									textMeshProUGUI7.text = text + "x" + rewardject.number + " " + ItemManager.itemInfos[rewardject.infoId].name + "\n";
								}
							}
							// This break leaves the missions loop, not the rewards loop, because
							// the braces around it are plain blocks.
							break;
						}
					}
				}
				// When idMison is 0, the first mission with at least one reward replaces the text,
				// and missions without rewards are skipped.
				if (value.rewards.Count > 0)
				{
					textMison.text = "";
					TextMeshProUGUI textMeshProUGUI8 = textMison;
					textMeshProUGUI8.text = textMeshProUGUI8.text + "*" + value.name + "\n";
					{
						foreach (MisionDetailsJson childMission2 in value.listChildMission)
						{
							TextMeshProUGUI textMeshProUGUI9 = textMison;
							string text = textMeshProUGUI9.text;
							textMeshProUGUI9.text = text + "  " + childMission2.des.Replace("{0}", childMission2.numberRequire.ToString()) + " : ";
							// Inside this branch rewards[0] exists, so no count check is needed
							// here.
							if (value.rewards[0].level > 0)
							{
								TextMeshProUGUI textMeshProUGUI10 = textMison;
								textMeshProUGUI10.text += "<color=#caa64a>" + childMission2.numberRequire + "/" + childMission2.numberRequire + "</color>";
							}
							else
							{
								TextMeshProUGUI textMeshProUGUI11 = textMison;
								textMeshProUGUI11.text += "<color=#9b4a2b>" + childMission2.numberRequire + "/" + childMission2.numberRequire + "</color>";
							}
							TextMeshProUGUI textMeshProUGUI12 = textMison;
							textMeshProUGUI12.text += "\n";
						}
						TextMeshProUGUI textMeshProUGUI13 = textMison;
						textMeshProUGUI13.text = textMeshProUGUI13.text + "<color=#475b06>";
						{
							foreach (MisionRewardJson rewardject2 in value.rewards)
							{
								if (ItemManager.itemInfos.ContainsKey(rewardject2.infoId))
								{
									TextMeshProUGUI textMeshProUGUI14 = textMison;
									string text = textMeshProUGUI14.text;
									textMeshProUGUI14.text = text + "x" + rewardject2.number + " " + ItemManager.itemInfos[rewardject2.infoId].name + "\n";
								}
							}
							break;
						}
					}
				}
			}
		}
		// The suffix is added in every case, after whatever mission text was written; isDone picks
		// the configured string and its color.
		if (!isDone)
		{
			TextMeshProUGUI textMeshProUGUI15 = textMison;
			textMeshProUGUI15.text = textMeshProUGUI15.text + "<color=#9b4a2b>(" + StringConfig.GetString("txt_Nhan_FROM_AVATAR") + ")</color>";
		}
		else
		{
			textMison.text = textMison.text + "<color=#caa64a>(" + StringConfig.GetString("txt_Nhan_NORMALLY_FROM_AVATAR") + ")</color>";
		}
	}
}
