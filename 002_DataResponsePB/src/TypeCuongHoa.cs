/*
 * Enumerates ten operation kinds numbered 1 through 10 with no gaps, so the default value 0
 * matches no member.
 */
using Cysharp.Threading.Tasks;
using Newtonsoft.Json;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public enum TypeCuongHoa
{
    CUONG_HOA = 1,
    Duc_Lo = 2,
    KHAM_NGOC = 3,
    NANG_CAP = 4,
    TAI_CHE = 5,
    CHUYEN_HOA = 6,
    NANG_CAP_NGOC_KHAM = 7,
    GHEP_NGOC = 8,
    DOT_PHA = 9,
    NANG_NGOC_VAT_PHAM = 10,
}
