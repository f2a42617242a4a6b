using System.Linq.Expressions;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.Graph.Agents;

// Forms of the shared helpers that the agents call and no part holds; part-local until
// System.Extensions holds them (FileSystem.SafeFilePath is called by 317 and 326 too).
// AssertIfInvalid with one value expression is in the store.

internal static class FileSystem
{
	/// <summary>
	/// Each segment of a folder path made safe as a file name, in the same order, e.g.
	/// ["Cases", "A/B"] gives ["Cases", "A_B"].
	/// </summary>
	public static List<string> SafeFilePath(IEnumerable<string> Path) => [.. Path.Select(x => System.IO.FileSystem.SafeFileName(x))];
}

internal static class AsyncEnumerableExtensions_NotBlank
{
	/// <summary>
	/// The texts that are not blank, as <see cref="StringExtensions_NullAndEmpty.WhereIsNotBlank"/> does for a list.
	/// </summary>
	public static IAsyncEnumerable<string> WhereIsNotBlank(this IAsyncEnumerable<string?> This) => This.Where(x => x.IsNotBlank()).Select(x => x!);
}

/// <summary>
/// An action with a result and what a failure leads to, changed with <c>with</c>; only this part
/// calls this form of <see cref="System.Retry"/>.
/// </summary>
internal static class Retry
{
	public static RetryAction<T> WithActionAsync<T>(Func<Task<T>> Action) => new() { Action = Action };
}

internal enum RetryFailureResult
{
	/// <summary>
	/// Retries after the waits of <see cref="System.Retry.DefaultDelays"/>; once they are used up
	/// the last exception is thrown.
	/// </summary>
	Throw,
	/// <summary>
	/// Retries until the action returns, waiting the longest of the default waits between tries.
	/// </summary>
	RetryForever,
}

internal record RetryAction<T>
{
	public required Func<Task<T>> Action { get; init; }

	public RetryFailureResult OnFailure { get; init; } = RetryFailureResult.Throw;

	/// <summary>
	/// Runs the action until it returns; cancellation ends the waits and is not retried.
	/// </summary>
	public async Task<T> InvokeAsync(CancellationToken Token = default)
	{
		var Delays = System.Retry.DefaultDelays;
		for (var Attempt = 0; ; Attempt++)
		{
			Token.ThrowIfCancellationRequested();
			try
			{
				return await Action().ConfigureAwait(false);
			}
			catch (Exception Exception) when (Exception is not OperationCanceledException && (OnFailure is RetryFailureResult.RetryForever || Attempt < Delays.Length))
			{
				await Task.Delay(Delays[Math.Min(Attempt, Delays.Length - 1)], Token).ConfigureAwait(false);
			}
		}
	}
}
