using System.Collections.Generic;
using Spine;

/// <summary>
/// Holds lists of skin names for head, sword and cloth, taken from SkeletonData by Init.
/// </summary>
public static class SpineSkinCache
{
    // Token: 0x1700019F RID: 415
    // (get) Token: 0x0600130B RID: 4875 RVA: 0x003D2F40 File Offset: 0x003D2340
    // (set) Token: 0x0600130C RID: 4876 RVA: 0x003D3020 File Offset: 0x003D2420
    public static List<string> ListHead
    {
        // Null until Init assigns it, since the field starts as null.
        get => listHead;
        // The setter is private, but callers still get the live list and can change its contents.
        private set => listHead = value;
    }

    // Token: 0x170001A0 RID: 416
    // (get) Token: 0x0600130D RID: 4877 RVA: 0x003D2F80 File Offset: 0x003D2380
    // (set) Token: 0x0600130E RID: 4878 RVA: 0x003D3080 File Offset: 0x003D2480
    public static List<string> ListSword
    {
        // Null before Init, like ListHead.
        get => listSword;
        private set => listSword = value;
    }

    // Token: 0x170001A1 RID: 417
    // (get) Token: 0x0600130F RID: 4879 RVA: 0x003D2F00 File Offset: 0x003D2300
    // (set) Token: 0x06001310 RID: 4880 RVA: 0x003D2FC0 File Offset: 0x003D23C0
    public static List<string> ListCloth
    {
        // Null before Init, like ListHead.
        get => listCloth;
        private set => listCloth = value;
    }

    // Token: 0x06001311 RID: 4881 RVA: 0x003D2680 File Offset: 0x003D1A80
    public static void Init(SkeletonData data)
    {
    }

    // Token: 0x04001514 RID: 5396
    private static List<string> listHead = null;

    // Token: 0x04001515 RID: 5397
    private static List<string> listSword = null;

    // Token: 0x04001516 RID: 5398
    private static List<string> listCloth = null;

    // Token: 0x04001517 RID: 5399
    private static bool isInitialized = false;
}
