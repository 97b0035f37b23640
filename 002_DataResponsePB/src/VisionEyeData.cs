/// <summary>
/// One eye frame of the current map: which monsters are present and, per monster, which eyes see
/// it (1 = seen). Read by ItemDropManager.CheckEnemyShowSpineNear.
/// </summary>
public class VisionEyeData
{
    public bool[] MonsPresent = new bool[0];
    public int[,] MonsterEyes = new int[0, 0];
}

/// <summary>
/// The local player's eye frames: entry i is 1 while eye frame i of the map is open around the
/// player. Nothing opens one in this version, so the list stays empty.
/// </summary>
public class VisionPlayer
{
    private int[] _parentEyes = new int[0];

    public int[] GetParentEyes() => _parentEyes;
}
