using System.Collections.Generic;

/// <summary>
/// Plain data class with no initializers, so both lists are null until assigned.
/// </summary>
public class TreeSkilData
{
	public long diemkn;

	public long LevelChar;

	public int idSkillnangcap;

	public long timeNangCap;

	public List<SkillProperties> skillProperties;

	public List<SkillProperties> skillPropertiesBiThuat;
}
