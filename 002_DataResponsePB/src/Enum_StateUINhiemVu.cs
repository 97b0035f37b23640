/*
 * Serializable values 0 to 4; CloseAll comes last at 4, after the four NV_ entries.
 */
using System;

[Serializable]
public enum Enum_StateUINhiemVu
{
	NV_CHINH,
	NV_PHU,
	NV_AN,
	NV_NGAY,
	CloseAll
}
