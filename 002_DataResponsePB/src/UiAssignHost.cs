/// <summary>
/// Who holds the secret-skill assign dialog (PopupGanBiThuat) while it is embedded over another
/// page: that page (host), its assign manager, and whether the dialog was opened from the skill
/// chooser. Releasing it hands the dialog back.
/// </summary>
public class UiAssignHost
{
    public static UiAssignHost Instance = new UiAssignHost();

    /// <summary>
    /// The page that opened the assign dialog; null when no page holds it.
    /// </summary>
    public object host;

    public UiAssignManager manager;

    public bool usedPopupGBT;

    public void ReleaseHost()
    {
        host = null;
        manager = null;
        usedPopupGBT = false;
    }

    /// <summary>
    /// Sends the skills chosen for the hero, then releases the dialog.
    /// </summary>
    public void PerformAndReleaseAssign(TypeCharacter typeCharacter)
    {
        GameManager.Instance.SendSkill();
        ReleaseHost();
    }
}

/// <summary>
/// The assign state of a page that embeds PopupGanBiThuat: whether the dialog opens from the skill
/// chooser, and the heroes it assigns for with their LYBAD/DPAD values.
/// </summary>
public class UiAssignManager
{
    public bool usePopupGBTOnOpen;

    public System.Collections.Generic.Dictionary<TypeCharacter, CharacterProperties> characters = new System.Collections.Generic.Dictionary<TypeCharacter, CharacterProperties>();

    public CharacterProperties GetCharacterById(TypeCharacter typeCharacter)
    {
        return characters.TryGetValue(typeCharacter, out CharacterProperties cp) ? cp : null;
    }
}

/// <summary>
/// A hero's LYBAD and DPAD values as the assign dialog reads them.
/// </summary>
public class CharacterProperties
{
    public uint lybad;
    public byte dpad;
}
