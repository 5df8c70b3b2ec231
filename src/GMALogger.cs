/*
 * Thin wrappers that forward messages to Unity's Debug log and warning output.
 */
using UnityEngine;

public class GMALogger
{
	public static void Log(string message)
	{
		Debug.Log (message);
	}

	public static void LogWarning(string message)
	{
		Debug.LogWarning (message);
	}
}
