// Stand-in for I2 Localization (I2.Loc): the game ships no term tables here, so a term's
// translation is the term itself.
namespace I2.Loc
{
    public static class ScriptLocalization
    {
        public static string Get(string Term)
        {
            return Term;
        }
    }
}
