/// <summary>
/// Guild state shared by the guild screens: infoCharacterService is the member whose position
/// DoiChucVuGiaToc edits (Type: that member's ChucVuGiaToc). Nothing of this version sets it yet,
/// so it reads 0 (no position).
/// </summary>
public static partial class GuildAPI
{
    public class InfoCharacterService
    {
        public int Type;
    }

    public static InfoCharacterService infoCharacterService = new InfoCharacterService();
}
