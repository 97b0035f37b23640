/*
 * Fills one guild search result with the guild's name, master name, member count, level and flag
 * icon. The guild id is kept so that XinGiaToc can send a join request through UiManager for that
 * guild.
 */
using DataResponsePB;
using EnhancedUI.EnhancedScroller;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ItemScollTimKiemGiaToc : EnhancedUI.EnhancedScroller.EnhancedScrollerCellView
{
    /// <summary>
    /// Taken from GuildInfoPBResponse.Id in LoadData; it stays 0 until LoadData runs.
    /// </summary>
    private int id;

    [SerializeField] private TextMeshProUGUI txtGiaTocName;
    [SerializeField] private TextMeshProUGUI txtGiaTocMasterName;
    [SerializeField] private TextMeshProUGUI txtMemberCount;
    [SerializeField] private TextMeshProUGUI txtLevel;
    [SerializeField] private Button btnXinVao;
    [SerializeField] private Image icon;
    private void Start()
    {
    }
    
    #region BindingData

    public void LoadData(GuildInfoPBResponse guildInfoPBResponse)
    {
        this.id = (int)guildInfoPBResponse.Id;

        txtGiaTocName.text = guildInfoPBResponse.Name;
        txtGiaTocMasterName.text = guildInfoPBResponse.masterName;
        // Shown as current/max, for example "12/30".
        txtMemberCount.text = guildInfoPBResponse.currentMember.ToString() + '/' + guildInfoPBResponse.maxMember.ToString();
        txtLevel.text = guildInfoPBResponse.Level.ToString();
        for (int i = 0; i < GlobalValue.ListGuildTypeFlagInfoCfg.Count; ++i)
        {
            var item = GlobalValue.ListGuildTypeFlagInfoCfg[i];
            if (item.Key == guildInfoPBResponse.flagId)
            {
                icon.sprite = GlobalValue.GetSpriteFromCfg(item.Value.icon);
            }
        }
    }
    #endregion

    /// <summary>
    /// Sends the join request for the guild bound by the last LoadData call.
    /// </summary>
    public void XinGiaToc()
    {
        UiManager.Instance.SendRequestGuildJoin(id);
    }
}
