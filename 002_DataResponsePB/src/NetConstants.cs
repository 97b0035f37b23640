/*
 * Holds HEAD_DATA_LEN, which the static constructor sets to 2.
 */
using UnityEngine;

public class NetConstants
{
	static NetConstants()
	{
		NetConstants.HEAD_DATA_LEN = 2;
	}

	public static int HEAD_DATA_LEN;
}
