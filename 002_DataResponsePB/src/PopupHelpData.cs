using System;

/// <summary>
/// One help entry for UiManager.ShowPopupHelp: its title, the text, the "see more" link line and
/// what to do when the link is followed (HuongDanClickableText).
/// </summary>
public class PopupHelpData
{
    public string Title;
    public string DownloadLink;
    public string ContentScript;
    public Action<string> CallbackOnDownload;
}
