namespace System.Diagnostics;

public static class StopwatchExtensions
{
	/// <summary>
	/// Stops the watch and gives the time it ran, e.g. to log how long a step took.
	/// </summary>
	public static TimeSpan StopElapsed(this Stopwatch This)
	{
		This.Stop();
		return This.Elapsed;
	}
}
