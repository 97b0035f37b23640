// Stand-in for the IronSource ads service (IronSourceAds) that the auto tab asks whether auto
// play is limited. This build shows no ads, so nothing limits auto play.
public class IronSourceAds
{
    public static IronSourceAds Instance { get; } = new IronSourceAds();

    /// <summary>Whether auto play is held back until an ad is watched: never, with no ads.</summary>
    public bool IsAutoLimit => false;
}
