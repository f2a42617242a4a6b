namespace System;

public static partial class CancellationTokens
{
	/// <summary>
	/// True while no cancellation has been requested.
	/// </summary>
	public static bool ShouldContinue(this CancellationToken This) => !This.IsCancellationRequested;
}
