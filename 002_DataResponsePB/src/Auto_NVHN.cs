/// <summary>
/// State of the auto daily-quest (nhiệm vụ hằng ngày) runner that GameManager holds.
/// </summary>
public class Auto_NVHN
{
}
