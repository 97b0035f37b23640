/// <summary>
/// Held by GameManager and handed out through GameManager.CheckVar.
/// </summary>
public class CheckVar
{
}
