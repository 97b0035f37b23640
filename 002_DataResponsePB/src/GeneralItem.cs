using DataResponsePB;
using System;

/// <summary>
/// Reward item record; numberMin and numberMax are not set from the server message.
/// </summary>
[Serializable]
public class GeneralItem
{
    public int infoId;
    public long number;
    public int level;
    public int tinhluyen;
    public int quality;
    public long time;
    public int other;
    public int characterType;
    public int rate;

    public long numberMin;
    public long numberMax;

    public GeneralItem() { }
    /// <summary>
    /// Copies fields from the server message. This game's GeneralItemPB carries no tinhluyen or
    /// other field, so those stay 0.
    /// </summary>
    public GeneralItem(GeneralItemPB pb)
    {
        infoId = pb.infoId;
        number = pb.Number;
        level = pb.Level;
        quality = pb.Quality;
        time = pb.Time;
    }
}
