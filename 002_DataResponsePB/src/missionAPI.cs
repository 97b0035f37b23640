using System.Collections.Generic;

/// <summary>
/// Which campaign tabs (by tab name) have something new to show, for their red marks (nothing
/// fills it yet).
/// </summary>
public class missionAPI
{
    private static missionAPI _instance;

    public static missionAPI Instance => _instance ??= new missionAPI();

    public HashSet<string> campaignRedmarks = new HashSet<string>();

    public bool CheckcampaignRedmark(string campaignName)
    {
        return campaignRedmarks.Contains(campaignName);
    }
}
