using Cysharp.Threading.Tasks;

/// <summary>
/// The checks a chat line passes before PanelMiniChat sends it. This version's data carries no chat
/// ban, world-chat pass or per-channel limit, so only the text itself is checked.
/// </summary>
public class AccountChecker
{
    private static AccountChecker _instance;

    public static AccountChecker Instance => _instance ??= new AccountChecker();

    /// <summary>
    /// Whether the channel may be written on now; no channel limit is known in this version.
    /// </summary>
    public UniTask<bool> CheckSendChat(TypeChatSend typeChatSend)
    {
        return UniTask.FromResult(true);
    }

    /// <summary>
    /// False while the account is barred from chat; no ban state is sent in this version.
    /// </summary>
    public bool CheckChatBlock()
    {
        return true;
    }

    /// <summary>
    /// Whether the world channel may be used; no pass for it exists in this version.
    /// </summary>
    public bool CheckUseWorldChat()
    {
        return true;
    }

    /// <summary>
    /// A line of only spaces is not sent.
    /// </summary>
    public bool CheckChatValid(string text)
    {
        return !string.IsNullOrWhiteSpace(text);
    }
}
