/// <summary>
/// State of the auto main-quest (nhiệm vụ chính) runner that GameManager holds.
/// </summary>
public class Auto_NVC
{
}
