/*
 * Plain row of three public fields, held in PopupCuongHoa's long-keyed dictionary.
 */
using Newtonsoft.Json;

public class TaiCheInfoJson
{
	public long itemType;

	public int targetType;

	public int number;

	public TaiCheInfoJson()
	{
	}
}
