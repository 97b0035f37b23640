/// <summary>
/// The right-side panel's state that input popups set: chatHint is true while one takes typed
/// text (the level-2 password box), so the chat hint stays out of the way.
/// </summary>
public static class PopupRightSide
{
    public static bool chatHint;
}
