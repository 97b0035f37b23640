using DataResponsePB;

// Token: 0x02000250 RID: 592
public readonly struct PlayerDoiTenInfo : IMessagePubSub
{
    // Token: 0x04001513 RID: 5395
    public readonly PBLongString Pb;

    // Token: 0x0600130A RID: 4874 RVA: 0x003CEF50 File Offset: 0x003CE350
    public PlayerDoiTenInfo(PBLongString pb)
    {
        // This is the only place Pb is set, because the struct is readonly.
        Pb = pb;
    }
}
