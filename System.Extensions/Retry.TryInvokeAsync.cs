namespace System;

public static partial class RetryActionAsyncExtensions
{
	/// <summary>
	/// Runs the action with its retries, as <see cref="RetryActionAsync{T}.InvokeAsync"/>, but hands
	/// back the exception that ended the last attempt instead of throwing it. Cancellation is still
	/// thrown.
	/// </summary>
	public static async Task<RetryResult<T>> TryInvokeAsync<T>(this RetryActionAsync<T> This, CancellationToken Token = default)
	{
		try
		{
			return new(await This.InvokeAsync(Token).ConfigureAwait(false), null);
		}
		catch (Exception Exception) when (Exception is not OperationCanceledException)
		{
			return new(default, Exception);
		}
	}
}

/// <summary>
/// The outcome of a run with retries: its result, or the exception that ended it (then the result is
/// the default).
/// </summary>
public sealed record RetryResult<T>(T? Result, Exception? Exception)
{
	public bool Success => Exception is null;
}
