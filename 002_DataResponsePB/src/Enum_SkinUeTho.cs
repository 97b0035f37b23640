/*
 * Serializable skins Skin_0 to Skin_10, each valued by its own number.
 */
using System;

[Serializable]
public enum Enum_SkinUeTho
{
	Skin_0,
	Skin_1,
	Skin_2,
	Skin_3,
	Skin_4,
	Skin_5,
	Skin_6,
	Skin_7,
	Skin_8,
	Skin_9,
	Skin_10
}
