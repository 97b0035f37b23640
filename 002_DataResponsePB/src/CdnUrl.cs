/// <summary>
/// Where downloadable resources are looked up (TabAuto's potion lists). This build loads them
/// from Resources through LoadPrefab, so the prefix is empty.
/// </summary>
public static class CdnUrl
{
    public static string resourceUrl = "";
}
