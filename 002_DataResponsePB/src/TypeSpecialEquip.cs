/// <summary>
/// Plain data row holding an id, typeBo, number and des, with no logic.
/// </summary>
public class TypeSpecialEquip
{
	public int id;

	public int typeBo;

	public int number;

	public string des;
}
