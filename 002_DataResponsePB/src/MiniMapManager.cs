using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The minimap's icons: which map objects show on it and as what (NpcVisual places its NPC or
/// mission-actor icon here). PanelMiniMap has no icon layer in this version, so nothing draws them yet.
/// </summary>
public class MiniMapManager
{
    public static MiniMapManager Instance { get; } = new MiniMapManager();

    private readonly Dictionary<Transform, MiniMapIconType> _icons = new Dictionary<Transform, MiniMapIconType>();

    public IReadOnlyDictionary<Transform, MiniMapIconType> Icons => _icons;

    /// <summary>Shows target on the minimap with that kind of icon, replacing its old icon.</summary>
    public void SetPositionIcon(Transform target, MiniMapIconType type)
    {
        _icons[target] = type;
    }
}

/// <summary>The kinds of minimap icon.</summary>
public enum MiniMapIconType
{
    NPC,
    MissionActor
}
