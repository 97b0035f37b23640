/// <summary>
/// One row of a shop table: ids, price, price type and counts.
/// </summary>
public class ItemShopJson
{
	public int id;

	public int infoId;

	public long price;

	public int priceType;

	public int number;

	public int maxNumber;
}
