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
