/// <summary>
/// Plain data record holding an id, a group number and a main text.
/// </summary>
public class HuongDanJson
{
	public int id;

	public int group;

	public string mainText;
}
