using DataResponsePB;

// Token: 0x0200024A RID: 586
public readonly struct VeTinhInfo : IMessagePubSub
{
    // Token: 0x0400150D RID: 5389
    public readonly VeTinhInfoPB Data;

    // Token: 0x06001305 RID: 4869 RVA: 0x003CEF50 File Offset: 0x003CE350
    public VeTinhInfo(VeTinhInfoPB data)
    {
        // Data can be assigned only in this constructor, since the struct is readonly.
        Data = data;
    }
}

// Token: 0x0200024B RID: 587
public readonly struct HopTheInfo : IMessagePubSub
{
    // Token: 0x0400150E RID: 5390
    public readonly PBBool Data;

    // Token: 0x06001306 RID: 4870 RVA: 0x003CEF50 File Offset: 0x003CE350
    public HopTheInfo(PBBool data)
    {
        Data = data;
    }
}

/// <summary>
/// Unlike the other messages, this holds a plain int rather than the protobuf object.
/// </summary>
public readonly struct UpdateKickBoInfo : IMessagePubSub
{
    // Token: 0x0400150F RID: 5391
    public readonly int Value;

    // Token: 0x06001307 RID: 4871 RVA: 0x003D6110 File Offset: 0x003D5510
    public UpdateKickBoInfo(PBInt data)
    {
        // Only the int is copied out; the PBInt itself is not kept.
        Value = data.Value;
    }
}

// Token: 0x0200024D RID: 589
public readonly struct BossWarningInfo : IMessagePubSub
{
    // Token: 0x04001510 RID: 5392
    public readonly BossWarningPB Data;

    // Token: 0x06001308 RID: 4872 RVA: 0x003CEF50 File Offset: 0x003CE350
    public BossWarningInfo(BossWarningPB data)
    {
        Data = data;
    }
}

// Token: 0x0200024F RID: 591
public readonly struct ActiveEnemyInfo : IMessagePubSub
{
    // Token: 0x04001511 RID: 5393
    public readonly int IdEnemy;

    // Token: 0x04001512 RID: 5394
    public readonly bool Active;

    // Token: 0x06001309 RID: 4873 RVA: 0x003CEF40 File Offset: 0x003CE340
    public ActiveEnemyInfo(int id, bool active)
    {
        // The id parameter is stored as IdEnemy.
        IdEnemy = id;
        Active = active;
    }
}
