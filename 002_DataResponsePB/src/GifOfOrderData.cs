using System.Collections.Generic;

/// <summary>
/// The event bosses' rewards by id (the advent boss's info tab shows them); nothing fills it yet.
/// </summary>
public class GifOfOrderData
{
    private readonly Dictionary<int, PhoBanGif> _gifts = new Dictionary<int, PhoBanGif>();

    /// <summary>The reward kept under id, null when there is none.</summary>
    public PhoBanGif Get(int id)
    {
        return _gifts.TryGetValue(id, out var gift) ? gift : null;
    }
}
