/// <summary>
/// Starting appearance indices; head, weapon and outfit codes live in separate ranges, so 1000 and
/// 1002 are not offsets from head.
/// </summary>
public enum EnumSkinDefault
{
    // Skin mặc định theo nhân vật
    DefaultHead = 0,    // Default Head = 0
    DefaultSword = 1000,     // Default Sword/Staff = 1000
    DefaultCloth = 1002,     // Default Cloth/Body = 1002
}
