/*
 * Enumerates character types: negative values for ENEMY and ENEMYBOSS, zero for UNKNOW, 1 to 13
 * for named entries, and five-digit codes above 10000 for the rest.
 */
using Cysharp.Threading.Tasks;
using DG.Tweening;
using Newtonsoft.Json;
using Spine.Unity;
using UnityEngine;

public enum TypeCharacter
{
    /// <summary>
    /// Enemy values are below zero, so a sign check can separate them from every other member.
    /// </summary>
    ENEMYBOSS = -2,
    ENEMY = -1,
    UNKNOW = 0,
    GOKU = 1,
    VEGETA = 2,
    BROLY = 3,
    PICOLO = 4,
    GOHAN = 5,
    MABU = 6,
    FRIEZA = 7,
    KID_UUB = 8,
    BABY = 10,
    HE_THUY = 11,
    HE_HOA = 12,
    HE_LOI = 13,
    KHIDOT = 10500,
    Khi_2 = 10516,
    Khi_3 = 10527,
    SUPERBROLY = 10101,
    PICOLOORANGE = 10102,
    GOKUSUPERGOD = 10103,
    PIC = 10104,
    POC = 10105,
    KINGKONG = 10106,
    VEGITO = 14000,

    typeN = 14001, // No number in the sources.
}
