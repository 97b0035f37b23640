using System;

/// <summary>
/// Movement tuning of a player (PlayerHandler._stats, IPlayerController.PlayerStats): speeds,
/// gravity, jump, dash and ground-check sizes, set in the inspector. Frame counts are ints
/// compared with PlayerHandler's fixed-frame counter.
/// </summary>
[Serializable]
public class MovementStats
{
    public float MaxSpeed;
    public float MaxSpeedRatio;
    public float MaxSpeedFlyRatio;
    public float OriginMaxSpeed;
    public float Deceleration;

    public float Gravity;
    public float FallAcceleration;
    public float FallSpeed;
    public float WeightRatioSecond;
    /// <summary>Vertical speed that keeps a grounded player pressed down (PlayerHandler.HandleVertical).</summary>
    public float GroundingForce;

    public float InitialJumpPower;
    public float JumpDeFallThreshold;
    public int CoyoteFrames;

    public float DashSpeed;
    public int DashLength;
    public int TimeToRevertDashToRestore;
    public bool IsStickyFeet;

    public float CrouchFeetRadius;
    public float HorizontalDetectionRayLength;
    public float VerticalDetectionRayLength;
    public float CheckDistancePos;

    /// <summary>Scales gravity and fall acceleration of every player; 1 leaves them as set.</summary>
    public static float aspectGravity = 1f;

    /// <summary>
    /// The stats a combo starts from, which PlayerHandler goes back to when the player loses
    /// control (set by whoever gives the player combo stats); these same stats when none are set.
    /// </summary>
    public MovementStats InitCombo { get => _initCombo ?? this; set => _initCombo = value; }
    [NonSerialized] private MovementStats _initCombo;

    /// <summary>Fly-drop frames within which the player still counts as flying when it stops.</summary>
    public int TimeMaxFly;
}
