using Cysharp.Threading.Tasks;
using DG.Tweening;
using Newtonsoft.Json;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Numbering starts at 1, so default(TypeBST), which is 0, is not a named member.
/// </summary>
public enum TypeBST
{
    BST_SUPHU = 1,
    BST_DETU = 2,
    BST_THUCUOI = 3,
    BST_CAITRANG = 4,
    BST_PET = 5,
    BST_DANH_HIEU = 6,
    Bankawaki = 7, // No number in the sources.
    Bankagamahachi = 8, // No number in the sources.
}
