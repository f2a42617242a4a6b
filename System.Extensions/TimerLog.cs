using System.Diagnostics;

namespace System;

/// <summary>
/// Times a block: each <see cref="WriteLine"/> and the end of the block (Dispose) write the message
/// with the time elapsed since the start, to the debug output or nowhere.
/// </summary>
public sealed class TimerLog : IDisposable
{
	private readonly Stopwatch Watch = Stopwatch.StartNew();
	private readonly string Message;
	private readonly Action<string>? Write;

	private TimerLog(string Message, Action<string>? Write)
	{
		this.Message = Message;
		this.Write = Write;
	}

	/// <summary>A timer that writes nothing, e.g. to keep timing points in place while silent.</summary>
	public static TimerLog WriteNone() => new("", null);

	public static TimerLog WriteDebug(string Message) => new(Message, x => Debug.WriteLine(x));

	public void WriteLine() => Write?.Invoke($"{Message} {Watch.Elapsed}");

	public void Dispose() => WriteLine();
}
