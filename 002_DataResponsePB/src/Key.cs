/// <summary>
/// Groups six string constants naming reply and request fields, such as "cmd" and "code".
/// </summary>
public class Key
{
	public const string CMD = "cmd";

	public const string DATA = "data";

	public const string RESULT = "result";

	public const string MESSAGE = "message";

	public const string TYPE = "type";

	public const string CODE = "code";
}
