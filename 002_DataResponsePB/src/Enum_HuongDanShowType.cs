/*
 * Four serializable values 0 to 3; the System import supplies the Serializable attribute.
 */
using System;

[Serializable]
public enum Enum_HuongDanShowType
{
	SHOP_VAT_PHAM_MOI,
	CAY_DAU_THAN,
	SHOP_DIEM_NANG_DONG,
	SHOP_BUA
}
