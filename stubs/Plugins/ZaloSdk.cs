// Stands in for the Zalo SDK's sign-in manager (Zalo social log-in and friend list). No Zalo
// account is signed in here: isReady() answers false and the friend list is empty.
using System;
using System.Collections.Generic;
using UnityEngine;

public class ZaloManager
{
    public static ZaloManager instance = new ZaloManager();

    public ZaloFriendData GetFriendData = new ZaloFriendData();

    public bool isReady()
    {
        return false;
    }
}

public class ZaloFriendData
{
    public class Friend
    {
        public string id;
        public string avatarUrl;
    }

    public List<Friend> _friendData = new List<Friend>();

    /// <summary>Loads a friend's avatar picture; with no Zalo session there is none to load.</summary>
    public void LoadImageFromUrl(string url, Action<Sprite> onLoaded)
    {
    }
}
