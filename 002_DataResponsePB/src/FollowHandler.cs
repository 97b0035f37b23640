/// <summary>Where the player's followers walk relative to it.</summary>
public enum FollowPosition
{
    Front,
    Back
}

/// <summary>
/// How the own player's followers follow it (speed and place); set when the player is made and
/// cleared when it goes.
/// </summary>
public class FollowHandler
{
    public float Speed { get; private set; }

    public FollowPosition Position { get; private set; }

    public bool Active { get; private set; }

    public void Init(float speed, FollowPosition position)
    {
        Speed = speed;
        Position = position;
        Active = true;
    }

    public void Dispose()
    {
        Active = false;
    }
}
