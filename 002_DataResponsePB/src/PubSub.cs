using System;
using System.Collections.Generic;

/// <summary>
/// Scopes are kept by name in one static dictionary, with values stored as object.
/// </summary>
public static class PubSub
{
    // Token: 0x04001509 RID: 5385
    private static Dictionary<string, object> _scopes;

    // Token: 0x060012FC RID: 4860 RVA: 0x003D18D0 File Offset: 0x003D0CD0
    public static Scope Scope(string scopeKey)
    {
        return null;
    }
}

/// <summary>
/// Handlers are grouped by message Type; handlerMapping ties each typed delegate to an Action
/// taking IMessagePubSub.
/// </summary>
public class Scope
{
    // Token: 0x0400150A RID: 5386
    private Dictionary<Type, List<Action<IMessagePubSub>>> subscribers;

    // Token: 0x0400150B RID: 5387
    private Dictionary<Delegate, Action<IMessagePubSub>> handlerMapping;

    // Token: 0x060012FE RID: 4862 RVA: 0x003D2030 File Offset: 0x003D1430
    public Scope()
    {
    }

    // Token: 0x060012FF RID: 4863 RVA: 0x008BA790 File Offset: 0x008B9B90
    public void Subscribe<T>(Action<T> handler) where T : IMessagePubSub
    {
    }

    // Token: 0x06001300 RID: 4864 RVA: 0x008BACF0 File Offset: 0x008BA0F0
    public void Unsubscribe<T>(Action<T> handler) where T : IMessagePubSub
    {
    }

    // Token: 0x06001301 RID: 4865 RVA: 0x008B9B00 File Offset: 0x008B8F00
    public void Publish<T>(T message) where T : IMessagePubSub
    {
    }
}

/// <summary>
/// A Scope subtype with no members of its own.
/// </summary>
public class PlayerScope : Scope
{
    // Token: 0x06001304 RID: 4868 RVA: 0x003D1720 File Offset: 0x003D0B20
    public PlayerScope()
    {
    }
}
