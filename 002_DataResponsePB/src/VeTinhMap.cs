/// <summary>
/// One satellite of the satellite table: its id (VeTinhInfoPB.infoId) and the icon row it shows;
/// GameManager.GetVeTinhByID looks it up for VeTinhObj.
/// </summary>
[System.Serializable]
public class VeTinhMap
{
    public int id;

    public int icon_id;
}

/// <summary>
/// One satellite icon: its id, the sprite name and the kind of bonus it shows (its text colour in
/// VeTinhObj); GameManager.GetIconVeTinhByID looks it up.
/// </summary>
[System.Serializable]
public class IconVeTinhInfo
{
    public int id;

    public string icon;

    public IconVeTinhType type;
}

/// <summary>The kind of a satellite's bonus: a loss, an addition or a multiplier.</summary>
public enum IconVeTinhType
{
    Mất,
    Cộng,
    Nhân
}
