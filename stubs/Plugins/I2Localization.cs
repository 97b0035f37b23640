// Stands in for the I2 Localization plug-in (I2.Loc): the translation lookup and the component
// that names a label's term. No translation tables ship with this build, so a lookup gives back
// the key it was asked for.
using UnityEngine;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        public static string GetTranslation(string term)
        {
            return term;
        }
    }

    public static class ScriptLocalization
    {
        public static string Get(string term)
        {
            return LocalizationManager.GetTranslation(term);
        }
    }

    /// <summary>
    /// A label's localization component; Term names the text it shows.
    /// </summary>
    public class TermsBase : MonoBehaviour
    {
        public string Term;
    }
}
