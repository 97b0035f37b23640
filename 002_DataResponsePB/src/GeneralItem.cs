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
    /// Copies fields from the server message. Only the first Other entry is kept, and indexing it
    /// throws if Other is present but empty.
    /// </summary>
    public GeneralItem(GeneralItemPB pb)
    {
        infoId = pb.ItemInfoId;
        number = pb.Number;
        level = pb.Level;
        tinhluyen = pb.Tinhluyen;
        if (pb.Other != null)
            other = (int)pb.Other[0];
        quality = pb.Quality;
        time = pb.ExpiredAt;
    }
}
