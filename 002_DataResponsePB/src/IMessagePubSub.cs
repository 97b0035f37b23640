/// <summary>
/// Marker for the messages that PubSub scopes carry (Subscribe/Publish take only these).
/// </summary>
public interface IMessagePubSub
{
}
