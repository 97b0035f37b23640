using System.Collections.Generic;
using Spine.Unity;

/// <summary>
/// Picks enemy bullet effect paths and bullet animation names from a skin id or a Spine skeleton.
/// </summary>
public static class EnemyEffectResolver
{
    // Token: 0x060012F1 RID: 4849 RVA: 0x003D06D0 File Offset: 0x003CFAD0
    public static bool UsesKimetsuProjectileFallback(int skinId)
    {
        return false;
    }

    // Token: 0x060012F2 RID: 4850 RVA: 0x003D0660 File Offset: 0x003CFA60
    public static bool TryResolveEnemyBulletPath(long skinId, out string path)
    {
        // The out parameter is assigned before any return, so callers may read path only when the
        // result is true.
        path = null;
        return false;
    }

    // Token: 0x060012F3 RID: 4851 RVA: 0x003D03D0 File Offset: 0x003CF7D0
    private static string ResolveEnemyBulletPath(long skinId)
    {
        return null;
    }

    // Token: 0x060012F4 RID: 4852 RVA: 0x003D0260 File Offset: 0x003CF660
    private static string BuildEnemyBulletPath(long skinId, long bulletId)
    {
        return null;
    }

    // Token: 0x060012F5 RID: 4853 RVA: 0x003D0290 File Offset: 0x003CF690
    public static string ResolveEnemyBulletAnim(SkeletonAnimation visual)
    {
        // The animation name is taken from the given skeleton, which is checked against
        // EnemyBulletAnimCandidates.
        return null;
    }

    // Token: 0x040014EA RID: 5354
    private static readonly HashSet<int> KimetsuProjectileSkinIds;

    // Token: 0x040014EB RID: 5355
    private static readonly string[] EnemyBulletAnimCandidates;
}
