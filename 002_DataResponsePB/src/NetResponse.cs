/*
 * Pools objects that pair a command id with a parsed response. Spawn reuses a pooled instance or
 * makes a new one, and Despawn clears an instance and returns it to the shared static list.
 */
using System;
using System.Collections.Generic;

public class NetResponse
{
    public static NetResponse Spawn(int id, object resObj)
    {
        NetResponse netResponse = null;
        if (NetResponse.pools != null)
        {
            // Takes the first non-null entry and breaks right after removing it, so the loop never
            // goes on over the changed list.
            foreach (NetResponse netResponse2 in NetResponse.pools)
            {
                if (netResponse2 != null)
                {
                    netResponse = netResponse2;
                    NetResponse.pools.Remove(netResponse2);
                    break;
                }
            }
        }
        if (netResponse == null)
        {
            netResponse = new NetResponse();
        }
        netResponse.id = id;
        netResponse.response = resObj;
        return netResponse;
    }

    public static void Despawn(NetResponse netResponse)
    {
        if (NetResponse.pools == null)
        {
            NetResponse.pools = new List<NetResponse>();
        }
        if (NetResponse.pools != null)
        {
            // An instance already in the pool is not added a second time; the call only logs.
            if (!NetResponse.pools.Contains(netResponse))
            {
                NetResponse.pools.Add(netResponse);
            }
            else
            {
                UnityEngine.Debug.Log("<color=red> pool not include objpool </color>");
            }
        }
        else
        {
            UnityEngine.Debug.Log("<color=red> pool or objPool == null </color> ");
        }
        // The fields are cleared so a pooled instance keeps no reference to its old response.
        netResponse.id = 0;
        netResponse.response = null;
    }

    public int id;

    public object response;

    private static List<NetResponse> pools = new List<NetResponse>();
}
