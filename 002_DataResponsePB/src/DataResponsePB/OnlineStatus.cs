namespace DataResponsePB
{
    /// <summary>
    /// A player's presence as the friend rows show it (InfoCharacterPB.OnlineStatus, read from its
    /// Online flag; not a wire enum).
    /// </summary>
    public enum OnlineStatus
    {
        Online,
        Offline,
        Inactive
    }
}
