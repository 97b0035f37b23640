/*
 * Lists character classes numbered 1 to 5, plus Baby at 10.
 */
using Cysharp.Threading.Tasks;
using DG.Tweening;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;

public enum TypeClassCharacter
{
    He_Phong = 1,
    He_Loi = 2,
    He_Thuy = 3,
    He_Hoa = 4,
    He_Tho = 5,
    Baby = 10,
}
