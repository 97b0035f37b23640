using System;

/// <summary>
/// Named game events: a screen Posts one, and whatever subscribed to it (Posted) reacts.
/// DungeonUIEnableFromDungeon: a dungeon info screen's join button asks for the dungeon UI;
/// DungeonDellOpenFromDungeon: the dungeon info screen was closed.
/// </summary>
public static partial class GameEvent
{
    public class EventKey
    {
        public event Action Posted;

        public void Post()
        {
            Posted?.Invoke();
        }
    }

    public static readonly EventKey DungeonUIEnableFromDungeon = new EventKey();

    public static readonly EventKey DungeonDellOpenFromDungeon = new EventKey();
}
