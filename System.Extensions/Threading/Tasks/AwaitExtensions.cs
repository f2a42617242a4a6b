using System.Runtime.CompilerServices;

namespace System.Threading.Tasks;

/// <summary>
/// The project's default way to await: without returning to the captured context. Awaitables
/// that are already configured pass through as they are.
/// </summary>
public static partial class AwaitExtensions
{
	public static ConfiguredTaskAwaitable DefaultAwait(this Task This) => This.ConfigureAwait(false);

	public static ConfiguredTaskAwaitable DefaultAwait(this Task This, ConfigureAwaitOptions Options) => This.ConfigureAwait(Options);

	public static ConfiguredTaskAwaitable<T> DefaultAwait<T>(this Task<T> This) => This.ConfigureAwait(false);

	public static ConfiguredTaskAwaitable<T> DefaultAwait<T>(this Task<T> This, ConfigureAwaitOptions Options) => This.ConfigureAwait(Options);

	public static ConfiguredValueTaskAwaitable DefaultAwait(this ValueTask This) => This.ConfigureAwait(false);

	public static ConfiguredValueTaskAwaitable<T> DefaultAwait<T>(this ValueTask<T> This) => This.ConfigureAwait(false);

	/// <summary>
	/// Waits for the value until the token is cancelled.
	/// </summary>
	public static ConfiguredTaskAwaitable<T> DefaultAwait<T>(this ValueTask<T> This, CancellationToken Token) => This.AsTask().WaitAsync(Token).ConfigureAwait(false);

	public static ConfiguredAsyncDisposable DefaultAwait(this IAsyncDisposable This) => This.ConfigureAwait(false);

	public static ConfiguredValueTaskAwaitable<T> DefaultAwait<T>(this ConfiguredValueTaskAwaitable<T> This) => This;

	public static ConfiguredCancelableAsyncEnumerable<T> DefaultAwait<T>(this IAsyncEnumerable<T> This) => This.ConfigureAwait(false);

	/// <summary>
	/// Also hands the token to the source.
	/// </summary>
	public static ConfiguredCancelableAsyncEnumerable<T> DefaultAwait<T>(this IAsyncEnumerable<T> This, CancellationToken Token) => This.WithCancellation(Token).ConfigureAwait(false);

	public static ConfiguredCancelableAsyncEnumerable<T> DefaultAwait<T>(this ConfiguredCancelableAsyncEnumerable<T> This) => This.ConfigureAwait(false);
}
