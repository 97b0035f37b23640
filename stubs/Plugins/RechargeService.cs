// Stand-in for the recharge (top-up) service the weekly-offer tab asks for its gift milestone
// (CElechargeFB). No top-up is made in this program, so the gift answers as unpaid: no level
// reached and no target.
public class CElechargeFB
{
    public static CElechargeFB Instance { get; } = new CElechargeFB();

    /// <summary>The weekly top-up state: nothing topped up.</summary>
    public RechargeGiftPB vipDataPB { get; } = new RechargeGiftPB();

    public RechargeGiftPB getGiftPB()
    {
        return new RechargeGiftPB();
    }
}

/// <summary>The weekly gift's milestone: its cycle, the next level, its target amount and the gift's value type.</summary>
public class RechargeGiftPB
{
    public int Cycle;

    public int NextLevel;

    public string TargetValue = "0";

    public int value_type;
}
