/// <summary>
/// One row of per-level costs, rate and harvest values, which the popups look up by level.
/// </summary>
public class DauThanReqData
{
	public int level;

	public long numberKimCuong;

	public long numberVang;

	public long numberBac;

	public long rate;

	public long isUseLuckySeeds;

	public long LvValue;

	public long vangThuHoach;

	public int kcThuHoach;
}
