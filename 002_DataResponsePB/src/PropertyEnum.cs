/// <summary>
/// Property flags of an enemy (EnemyProperties.GetPropertyEnum): its attack pattern, whether it is a
/// static target, and the Broly boss flag. Only the flags EnemyVisual reads.
/// </summary>
public enum PropertyEnum
{
    StaticTarget,
    DualShot,
    GrenadeShot,
    FlagBossBroly
}
