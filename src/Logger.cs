/// <summary>
/// Shorter-named entry point that forwards messages to GMALogger.Log.
/// </summary>
public class Logger
{
	public static void Log(string message)
	{
		GMALogger.Log (message);
	}
}
