/*
 * Two modes, GHEP_NGOC as 0 and NANG_NGOC_VAT_PHAM as 1.
 */
using UnityEngine;
public enum GhepNgocMode
{
    GHEP_NGOC= 0,
    NANG_NGOC_VAT_PHAM= 1
}
