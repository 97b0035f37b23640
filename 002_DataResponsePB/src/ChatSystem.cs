using System.Collections.Generic;
using DataResponsePB;

public class ChatSystem
{
    /// <summary>
    /// Keyed by int, so a message under an existing key either replaces the stored one (indexer) or
    /// throws (Add); both cannot be kept.
    /// </summary>
    private Dictionary<int, ChatPB> _listChat;

    private int _indexStartChat;

    private int _indexCurrentChat;

    private int _maxChat;

    private string _listChatSys;

    private int _indexStartSys;

    private int _indexCurrentSys;

    private int _maxSys;

    /// <summary>
    /// One delegate field, so several subscribers can only be held by combining them into a
    /// multicast delegate.
    /// </summary>
    private UnityEngine.Events.UnityAction<List<ChatPB>> _subShowChat;

    public void AddSub(UnityEngine.Events.UnityAction<List<ChatPB>> callback)
    {
        _subShowChat += callback;
    }

    public void RemoveSub_ShowLogGuild(UnityEngine.Events.UnityAction<List<ChatPB>> callback)
    {
        _subShowChat -= callback;
    }

    /// <summary>
    /// Keeps the message under the next index and hands the subscribers every message kept, oldest
    /// first.
    /// </summary>
    public void AddNewChat(ChatPB pb)
    {
        if (_listChat == null)
        {
            _listChat = new Dictionary<int, ChatPB>();
        }
        _listChat[_indexCurrentChat++] = pb;
        _subShowChat?.Invoke(new List<ChatPB>(_listChat.Values));
    }

    /// <summary>
    /// A system line (CHAT_HE_THONG): kept and shown as a message of the Server channel.
    /// </summary>
    public void AddNewChatSys(string txt)
    {
        _listChatSys = txt;
        AddNewChat(new ChatPB { Content = txt, Type = (int)TypeChatSend.Server });
    }
}
