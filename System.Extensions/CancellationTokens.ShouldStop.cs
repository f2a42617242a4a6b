namespace System;

public static partial class CancellationTokens
{
	/// <summary>
	/// True once cancellation has been requested.
	/// </summary>
	public static bool ShouldStop(this CancellationToken This) => This.IsCancellationRequested;

	/// <summary>
	/// True while no cancellation has been requested; throws OperationCanceledException once it has,
	/// so a loop on it ends by throwing.
	/// </summary>
	public static bool ShouldContinueOrThrow(this CancellationToken This)
	{
		This.ThrowIfCancellationRequested();

		return true;
	}
}
