/// <summary>
/// Plain serializable record of a normal-attack queue: the queued request's fields, plus flags for
/// the active attack and its animation.
/// </summary>
[System.Serializable]
public struct NormalAttackQueueInspectorSnapshot
{
    public bool HasQueuedAttack;
    public int QueuedIndexSkill;
    public int QueuedIdSkill;
    public bool QueuedAuto;
    public bool ActiveNormalAttack;
    public int ActiveIndexSkill;
    public bool AnimPlaying;
}
