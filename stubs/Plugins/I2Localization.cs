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
// Stand-in for the I2 Localization plug-in (asset store): the parts the game's screens call.
// No translation tables ship with this build, so a term translates to itself.
using UnityEngine;

public static partial class LocalizationManager
{
    /// <summary>
    /// The text of a term in the current language; with no tables loaded, the term itself.
    /// </summary>
    public static string GetTranslation(string term)
    {
        return term;
    }
}

/// <summary>
/// The component that ties a label to a localization term.
/// </summary>
public partial class TermsBase : MonoBehaviour
{
    public string Term;
}
