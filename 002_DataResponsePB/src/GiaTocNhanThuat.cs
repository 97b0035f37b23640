/*
 * Guild skill popup that shows the guild's tech experience as a bar and fills the skill items from
 * config. Show(GuildInfoPBResponse) sends GUILD_INFO and at once runs SetupData with the passed
 * info. SetupData reads level_set_guild for the cap and the enchantment query for tech rows. It
 * then adjusts each row's rateUpgrade from TechPoint and Property1 and passes every second row to
 * the next item.
 */
using System.Collections.Generic;
using System.Linq;
using DataResponsePB;
using DG.Tweening;
using Newtonsoft.Json;
using UnityEngine;

public class GiaTocNhanThuat : PopupBase
{
	private List<GuildTechInfo> guildTechInfos;

	[SerializeField]
	private List<ItemGiaTocNhanThuat> itemGiaTocNhanThuats;

	[SerializeField]
	private TMPro.TextMeshProUGUI textExp;

	[SerializeField]
	private RectTransform fillRect;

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
	}

	public override void Show()
	{
		base.Show();
		Vector2 vector = new Vector2(0f, 300f);
		RectTransform component = base.transform.GetComponent<RectTransform>();
		component.anchoredPosition = vector;
		component.DOAnchorPos(new Vector2(0f, 0f), 0.3f).SetEase(Ease.Linear).SetEase(Ease.Linear)
			.SetDelay(0f);
        NetworkManager.Instance.SendOut(5, CMDClient.GUILD_INFO);
    }

	public void Show(DataResponsePB.GuildInfoPBResponse guildInfoPBResponse)
	{
		Show();
		SetupData(guildInfoPBResponse);
	}

	public void SetupData(DataResponsePB.GuildInfoPBResponse info)
	{
		// When the number of entries in level_set_guild equals TechPoint, the bar shows MAX at
		// full screen width.
		if (JsonConvert.DeserializeObject<List<JsonLevelSetGuild>>(ConfigJson.GetString("level_set_guild")).Count == info.TechPoint)
		{
			textExp.text = "MAX";
			fillRect.DOSizeDelta(new Vector2((float)Screen.width, fillRect.sizeDelta.y), 0.3f);
		}
		else
		{
			textExp.text = info.TechExp.ToString();
			// Bar width is the ratio of screen width; for example TechExp 30 of NextTechExp 120
			// gives a quarter. The tween animates from the current width to that width.
			fillRect.DOSizeDelta(new Vector2((float)Screen.width * ((float)(int)info.TechExp / (float)(int)info.NextTechExp), fillRect.sizeDelta.y), 0.3f);
		}
		guildTechInfos = SQLConfig.Instance.GetQuery("enchantment").Where((id) =>
		{
			_ = (GuildTechInfo)id;
			return true;
		}).Select((id) => (GuildTechInfo)id).ToList();
		guildTechInfos = guildTechInfos.Where((id) => id.techId == 1).ToList();
		foreach (GuildTechInfo item in guildTechInfos)
		{
			if (item.techId == 1)
			{
				// Example with Property1 = 5 and TechPoint = 23, so 23 % 10 = 3. For level 5, 15
				// <= 23, so its rate rises by 15. Level 20 equals 23 - 3, so its rate drops by 5.
				// With TechPoint = 30 the remainder is 0, so every row drops by 5.
				bool flag = info.TechPoint % 10 > 0 && (item.level + 10 <= info.TechPoint || (item.level + 10 >= info.TechPoint && item.level != info.TechPoint - info.TechPoint % 10));
				item.rateUpgrade = ((!flag) ? (item.rateUpgrade - info.Property1) : (item.rateUpgrade + (20 - info.Property1)));
			}
		}
		int num2 = 0;
		// Steps by two, so six rows fill three items, using rows 0, 2 and 4.
		for (int i = 0; i < guildTechInfos.Count; i += 2)
		{
			GuildTechInfo guildInfo = guildTechInfos[i];
			GuildTechInfo guildtechInfo2 = guildTechInfos[i + 1];
			itemGiaTocNhanThuats[num2].Setup(info.Level, (ChucVuGiaToc)info.typeMember, guildInfo);
			num2++;
		}
	}
}
