/// <summary>
/// One upgrade-cost row, chosen where star equals the equipment's current stars; rate displays as a
/// percent.
/// </summary>
public class DUC_LO_INFO_JSON
{
	public long star;

	public long rate;

	public long VangReq;

	public long BacReq;

	public long xuReq;

	public long PhaLeReq;

	public long diaReq;

	public int tinhThachId;

	public int tinhThachReq;
}
