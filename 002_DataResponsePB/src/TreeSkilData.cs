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

	// Node state of the skill tree read by UeThoNhanThuat.SetupDataNhanThuat; nothing in this
	// client fills them yet.
	public int maxNode;

	public int currentNode;

	public List<int> currentStart;

	public TreeNodeInfo nodeInfo1;

	public TreeNodeInfo nodeInfo2;

	public TreeNodeInfo nodeInfo3;

	public TreeNodeInfo nodeInfo4;

	// Kind of the tree and its build entries (UeThoBoiDuong counts the COMPLETE ones); nothing in this client fills them yet.
	public TreeType treeType;

	public List<ResBuildInfo> resBuildInfos;
}

/// <summary>
/// Kind of a disciple's skill tree; UeThoBoiDuong shows the talent (NhanThuat) tree.
/// </summary>
public enum TreeType
{
	NhanThuat
}

/// <summary>
/// One build entry of a skill tree; only its status is read.
/// </summary>
public class ResBuildInfo
{
	public ResBuildStatus status;
}

public enum ResBuildStatus
{
	NONE,
	COMPLETE
}

/// <summary>
/// One node of a skill tree; IsCheck tells whether the node has been reached.
/// </summary>
public class TreeNodeInfo
{
	public IdNodeIsCheck IsCheck;
}

/// <summary>
/// Only the value the callers test is named; the default (0) is a node not yet checked.
/// </summary>
public enum IdNodeIsCheck
{
	IsCheckTrue = 1
}
