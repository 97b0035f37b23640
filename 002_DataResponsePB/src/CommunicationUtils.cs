/*
 * Static helper whose StreamToString returns null for any stream and encoding.
 */
using System.IO;
using System.Text;
using UnityEngine;

public static class CommunicationUtils
{
	public static string StreamToString(MemoryStream ms, Encoding encoding)
	{
		return null;
	}
}
