using System.Collections.Generic;

/// <summary>
/// One bi thuat of the player, by id.
/// </summary>
public class BiThuatSp
{
	public int Id;
}

/// <summary>
/// The player's bi thuat: those learned (owned) and those in the player's list. The lists start
/// empty and are filled by whoever receives the player's bi thuat.
/// </summary>
public class BiThuatSPController
{
	public static readonly BiThuatSPController instance = new BiThuatSPController();

	private readonly List<BiThuatSp> _owned = new List<BiThuatSp>();

	private readonly List<BiThuatSp> _listBiThuat = new List<BiThuatSp>();

	public List<BiThuatSp> GetBiThuatOwned()
	{
		return _owned;
	}

	public List<BiThuatSp> getListBiThuat()
	{
		return _listBiThuat;
	}
}
