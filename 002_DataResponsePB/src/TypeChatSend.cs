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
}
