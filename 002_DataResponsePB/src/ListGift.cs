/// <summary>
/// Pairs an infoId with an int number, unlike GeneralItem's long number.
/// </summary>
public class ListGift{
	public int infoId;
	public int number;
}
