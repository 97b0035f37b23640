using System.Collections.Generic;

/**
 * Description: ActionButtonManager class, control all button on panel action, Main Menu
 */
public class ActionButtonManager
{
    private UiManager uiManager;
    private PanelActionBtn panelActionBtn;

    private Dictionary<int, int> listIndex;
    private Dictionary<int, int> listIndexBySkillIndex;
    /// <summary>
    /// BiThuat slots keep their own maps, apart from the skill maps, so equal int keys in each
    /// never clash.
    /// </summary>
    private Dictionary<int, int> listIndexBiThuat;
    private Dictionary<int, int> listIndexBiThuatBySkillIndex;
}
