/*
 * Lists five display-name categories numbered 1 to 5; the default 0 matches none.
 */
using Cysharp.Threading.Tasks;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;

public enum TypeDisplayName
{
    LocalPlayer = 1,
    PartyPlayer = 2,
    NormalPlayer = 3,
    GuildPlayer = 4,
    PlayerKiller = 5,
}
