using Cysharp.Threading.Tasks;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The numbers are sparse (1, 2, 4, 6). Do not loop over them as a continuous range.
/// </summary>
public enum TypeChatSend
{
    THE_GIOI = 1,
    CHAT_GAN = 2,
    GIA_TOC = 4,
    TO_DOI = 6,

    Server = 7, // No number in the sources.
    NPC = 8, // No number in the sources.
    Clan_Level = 9, // No number in the sources.
    Group = 10, // No number in the sources.
    Mem_Log = 11, // No number in the sources.
    Battle_Royal = 12, // No number in the sources.
    OutClan = 13, // No number in the sources.
    World = 14, // No number in the sources.
    WorldNormal = 15, // No number in the sources.
}
