/// <summary>
/// Signed-byte command codes 1 to 5 for the UDP channel.
/// </summary>
public class CODEUDP
{
	public const sbyte LOGIN = 1;

	public const sbyte UPDATE_MOVE = 2;

	public const sbyte UPDATE_POS = 3;

	public const sbyte UPDATE_POS_STATIC = 4;

	public const sbyte CHAT_WORLD = 5;
}
