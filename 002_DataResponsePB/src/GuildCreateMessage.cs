using DataResponsePB;

/// <summary>
/// Starts a request of type T for the fluent send calls (SendData&lt;GuildCreateMessage&gt;.Create()...).
/// </summary>
public static class SendData<T> where T : new()
{
    public static T Create()
    {
        return new T();
    }
}

/// <summary>
/// The request that founds a guild: its name and the flag picked (one-based), carried in the
/// guild's EditGuildPB and sent over the game socket.
/// </summary>
public class GuildCreateMessage
{
    private readonly EditGuildPB _pb = new EditGuildPB();

    public GuildCreateMessage SetName(string name)
    {
        _pb.Name = name;
        return this;
    }

    public GuildCreateMessage SetFlagId(int flagId)
    {
        _pb.flagId = flagId;
        return this;
    }

    public void Send()
    {
        NetworkManager.Instance.SendOut(_pb, NetworkManager.GameServerTarget, CMDClient.CREATE_GUILD);
    }
}
