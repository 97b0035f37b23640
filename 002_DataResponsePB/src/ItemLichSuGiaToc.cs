/*
 * Fills one guild history row from a GuildLogInfoPB. Type picks which protobuf message the Data
 * bytes are parsed as and which sentence is built. Join, invite and contribution entries are
 * prefixed with the creation time, and tech upgrades are built from localized text keys. A type
 * with no case leaves the row hidden.
 */
using System;
using System.Runtime.CompilerServices;
using DataResponsePB;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// One guild history line. The Data payload is decoded as a different entry (GuildLogInputs) depending on
/// the log type.
/// </summary>
public class ItemLichSuGiaToc : EnhancedUI.EnhancedScroller.EnhancedScrollerCellView
{
    [SerializeField] private TextMeshProUGUI txtNote;
    [SerializeField] private RectTransform rectTransform;

    [SerializeField] private ContentSizeFitter contentSizeFitterObj;
    [SerializeField] private ContentSizeFitter contentSizeFittertext;

    #region BindingData

    /// <summary>
    /// Every case re-parses Data with the parser that matches its type; bytes parsed with the wrong
    /// message type would fill the text with wrong or empty fields.
    /// </summary>
    public void LoadData(GuildLogInfoPB guildLogInfoPB)
    {
        GuildNoteType guildNoteType = (GuildNoteType)guildLogInfoPB.Type;

        // Becomes 1 only when a case matches; otherwise the row is hidden further down.
        int isReady = 0;
        switch (guildNoteType)
        {
            case GuildNoteType.USER_JOIN:
                {
                    var bytes = guildLogInfoPB.Data.ToByteArray();
                    var guildUserInput = GuildUserInput.Parser.ParseFrom(bytes);

                    // CreateTime is in Unix seconds and FromUnixTimeSeconds gives offset zero, so
                    // the time is formatted in UTC. For example, CreateTime 0 shows "00:00
                    // 01/01/1970".
                    var time = DateTimeOffset.FromUnixTimeSeconds(guildLogInfoPB.CreateTime);
                    txtNote.text = $"{time.ToString("HH:mm dd/MM/yyyy")} {guildUserInput.UserName} đã tham gia gia tộc.";
                    isReady = 1;
                    break;
                }
            case GuildNoteType.INVITE_MEMBER:
                {
                    var bytes = guildLogInfoPB.Data.ToByteArray();
                    var guildUserInput = GuildUserInput.Parser.ParseFrom(bytes);

                    var time = DateTimeOffset.FromUnixTimeSeconds(guildLogInfoPB.CreateTime);
                    txtNote.text = $"{time.ToString("HH:mm dd/MM/yyyy")} {guildUserInput.UserName} tham gia lần đầu tiên.";
                    isReady = 1;
                    break;
                }
            // The kick, grant, remove-position, grant-master, upgrade and exit entries have no
            // time prefix.
            case GuildNoteType.KICK:
                {
                    var bytes = guildLogInfoPB.Data.ToByteArray();
                    var guildMemeberActionInput = GuildMemeberActionInput.Parser.ParseFrom(bytes);
                    txtNote.text = $"{guildMemeberActionInput.UserNameTaget} đã rời gia tộc.";
                    isReady = 1;
                    break;
                }
            case GuildNoteType.GRANT:
                {
                    var bytes = guildLogInfoPB.Data.ToByteArray();
                    var guildMemeberActionInput = GuildMemeberActionInput.Parser.ParseFrom(bytes);
                    // NewLevel is cast to ChucVuGiaToc to look up the position name, as in the two
                    // cases below.
                    txtNote.text = $"{guildMemeberActionInput.UserNameTaget} thăng cấp lên {GlobalValue.ListChucVuGiaToc[(ChucVuGiaToc)guildMemeberActionInput.NewLevel]}.";
                    isReady = 1;
                    break;
                }
            case GuildNoteType.REMOVE_POSITION:
                {
                    var bytes = guildLogInfoPB.Data.ToByteArray();
                    var guildMemeberActionInput = GuildMemeberActionInput.Parser.ParseFrom(bytes);
                    txtNote.text = $"{guildMemeberActionInput.UserNameTaget} hạ cấp xuống {GlobalValue.ListChucVuGiaToc[(ChucVuGiaToc)guildMemeberActionInput.NewLevel]}.";
                    isReady = 1;
                    break;
                }
            case GuildNoteType.GRANT_MASTER:
                {
                    var bytes = guildLogInfoPB.Data.ToByteArray();
                    var guildMemeberActionInput = GuildMemeberActionInput.Parser.ParseFrom(bytes);
                    txtNote.text = $"{guildMemeberActionInput.UserNameTaget} kế thừa chức {GlobalValue.ListChucVuGiaToc[(ChucVuGiaToc)guildMemeberActionInput.NewLevel]}.";
                    isReady = 1;
                    break;
                }
            case GuildNoteType.PROVIDE:
                {
                    var bytes = guildLogInfoPB.Data.ToByteArray();
                    var guildProvideInput = GuildProvideInput.Parser.ParseFrom(bytes);

                    var time = DateTimeOffset.FromUnixTimeSeconds(guildLogInfoPB.CreateTime);
                    // The contributed Value is formatted by Utilities.FormatNumber before it goes
                    // into the sentence.
                    txtNote.text = $"{time.ToString("HH:mm dd/MM/yyyy")} {guildProvideInput.UserName} đóng góp {Utilities.FormatNumber(guildProvideInput.Value)} cho gia tộc.";
                    isReady = 1;
                    break;
                }
            case GuildNoteType.UPGRADE:
                {
                    var bytes = guildLogInfoPB.Data.ToByteArray();
                    var guildUpgradeInput = GuildUpgradeInput.Parser.ParseFrom(bytes);
                    txtNote.text = $"{guildUpgradeInput.UserName} đã nâng cấp gia tộc lên cấp {guildUpgradeInput.Level}.";
                    isReady = 1;
                    break;
                }
            case GuildNoteType.UPGRADE_TECH:
                {
                    var bytes = guildLogInfoPB.Data.ToByteArray();
                    var guildUpgradeInput = GuildUpgradeInput.Parser.ParseFrom(bytes);

                    // The localized texts are fetched on every bind, and only their t field is
                    // used.
                    var _2023 = str_manager.Instance.GetCommonTextByKey("TEXT.2023");
                    var _1020006 = str_manager.Instance.GetCommonTextByKey("TEXT.1020006");

                    var _2020 = str_manager.Instance.GetCommonTextByKey("TEXT.2020");
                    var _2014 = str_manager.Instance.GetCommonTextByKey("TEXT.2014");
                    var _2015 = str_manager.Instance.GetCommonTextByKey("TEXT.2015");
                    var _2016 = str_manager.Instance.GetCommonTextByKey("TEXT.2016");
                    var _2017 = str_manager.Instance.GetCommonTextByKey("TEXT.2017");
                    var _2018 = str_manager.Instance.GetCommonTextByKey("TEXT.2018");

                    var _1040008 = str_manager.Instance.GetCommonTextByKey("TEXT.1040008");
                    var _1040006 = str_manager.Instance.GetCommonTextByKey("TEXT.1040006");

                    // guildUpgradeInput.Type picks which tech text follows: types 1, 3 and 5 use
                    // key 1020006, 2 and 6 use 1040008, and 4 uses 1040006. Any other type leaves
                    // txtNote with its earlier text while the row is still shown.
                    switch (guildUpgradeInput.Type)
                    {
                        case 1:
                            {
                                txtNote.text = _2023.t + " " + _1020006.t + " " + _2014.t + guildUpgradeInput.Level + ".";
                                break;
                            }
                        case 2:
                            {
                                txtNote.text = _2023.t +" "+ _1040008.t +" "+ _2015.t + guildUpgradeInput.Level + ".";
                                break;
                            }
                        case 3:
                            {
                                txtNote.text = _2023.t + " " + _1020006.t + " " + _2016.t + guildUpgradeInput.Level + ".";
                                break;
                            }
                        case 4:
                            {
                                txtNote.text = _2023.t +" "+ _1040006.t +" "+ _2017.t + guildUpgradeInput.Level + ".";
                                break;
                            }
                        case 5:
                            {
                                txtNote.text = _2023.t + " " + _1020006.t + " " + _2018.t + guildUpgradeInput.Level + ".";
                                break;
                            }
                        case 6:
                            {
                                txtNote.text = _2023.t +" "+ _1040008.t +" "+ _2020.t + guildUpgradeInput.Level + ".";
                                break;
                            }
                    }

                    isReady = 1;
                    break;
                }
            // Exit entries are parsed as GuildUpgradeInput, and only UserName is read.
            case GuildNoteType.EXIT:
                {
                    var bytes = guildLogInfoPB.Data.ToByteArray();
                    var guildUpgradeInput = GuildUpgradeInput.Parser.ParseFrom(bytes);
                    txtNote.text = $"{guildUpgradeInput.UserName} rời khỏi tộc.";
                    isReady = 1;
                    break;
                }
        }

        // The row is shown only for the handled types; its height is then set to GetSize times
        // UiManager's Y scale, with width 0.
        bool visible = isReady == 0 ? false : true;
        rectTransform.gameObject.SetActive(visible);
        if (visible)
        {
            rectTransform.sizeDelta = new Vector2(0, GetSize(guildLogInfoPB) * UiManager.Instance.setSizeScaleY());
        }
    }
    #endregion

    #region SIZE HELPERS

    public float GetSize(GuildLogInfoPB guildLogInfoPB)
    {
        return 0f;
    }
    #endregion
}

/// <summary>
/// Kind of a guild log entry (GuildLogInfoPB.Type).
/// </summary>
public enum GuildNoteType
{
    USER_JOIN = 1,
    INVITE_MEMBER,
    KICK,
    GRANT,
    REMOVE_POSITION,
    GRANT_MASTER,
    PROVIDE,
    UPGRADE,
    UPGRADE_TECH,
    EXIT
}
