namespace System;

public static partial class RetryActionAsyncExtensions
{
	/// <summary>
	/// The same action and retries, but once the retries are used up the result is the default
	/// (null) instead of the last exception. Cancellation is still thrown.
	/// </summary>
	public static RetryActionAsync<T?> DefaultIsNull<T>(this RetryActionAsync<T> This)
		=> new(async Token =>
		{
			try
			{
				return await This.InvokeAsync(Token).ConfigureAwait(false);
			}
			catch (Exception Exception) when (Exception is not OperationCanceledException)
			{
				return default;
			}
		}, Retry.FailureImmediately);
}
