/*
 * Writes "Version" and the application's version into versionText on Start.
 */
using UnityEngine;
using TMPro;

public class VersionDisplay : MonoBehaviour
{
    public TextMeshProUGUI versionText;  // Gán lên TMP UI

    void Start()
    {
        versionText.text = $"Version {Application.version}";
    }
}
