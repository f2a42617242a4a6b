namespace System.Threading;

/// <summary>
/// A token source that Ctrl+C in the console cancels, instead of ending the process; disposing it
/// stops listening.
/// </summary>
public sealed class ConsoleCancellationTokenSource : IDisposable
{
	private readonly CancellationTokenSource Source = new();

	private ConsoleCancellationTokenSource()
	{
	}

	public CancellationToken Token => Source.Token;

	public static ConsoleCancellationTokenSource CreateAndRegister()
	{
		var Result = new ConsoleCancellationTokenSource();
		Console.CancelKeyPress += Result.OnCancelKeyPress;
		return Result;
	}

	private void OnCancelKeyPress(object? Sender, ConsoleCancelEventArgs Args)
	{
		Args.Cancel = true;
		Source.Cancel();
	}

	public void Dispose()
	{
		Console.CancelKeyPress -= OnCancelKeyPress;
		Source.Dispose();
	}
}
