using System.Runtime.CompilerServices;

namespace System.Threading.Tasks;

/// <summary>
/// The project's default way to await: without returning to the captured context.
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

	/// <summary>
	/// The same items, read without returning to the captured context; the result is still a
	/// sequence, so it can be enumerated, configured or awaited again like any other.
	/// </summary>
	public static IAsyncEnumerable<T> DefaultAwait<T>(this IAsyncEnumerable<T> This) => ReadAsync(This, CancellationToken.None);

	/// <inheritdoc cref="DefaultAwait{T}(IAsyncEnumerable{T})"/>
	/// <remarks>The token goes to the source, along with any given when enumerating.</remarks>
	public static IAsyncEnumerable<T> DefaultAwait<T>(this IAsyncEnumerable<T> This, CancellationToken Token) => ReadAsync(This, Token);

	private static async IAsyncEnumerable<T> ReadAsync<T>(IAsyncEnumerable<T> Source, [EnumeratorCancellation] CancellationToken Token)
	{
		await foreach (var Item in Source.WithCancellation(Token).ConfigureAwait(false))
		{
			yield return Item;
		}
	}
}
