using System.Runtime.CompilerServices;

namespace System.Collections.Generic;

public static partial class EnumerableExtensions
{
	/// <summary>
	/// Yields the items until the token is cancelled, then ends quietly instead of throwing; the
	/// item in hand is still yielded.
	/// </summary>
	public static IEnumerable<T> WithGracefulCancellation<T>(this IEnumerable<T> This, CancellationToken Token)
	{
		using var Enumerator = This.GetEnumerator();
		while (Token.ShouldContinue() && Enumerator.MoveNext())
		{
			yield return Enumerator.Current;
		}
	}

	/// <inheritdoc cref="WithGracefulCancellation{T}(IEnumerable{T}, CancellationToken)"/>
	/// <remarks>
	/// The token also goes to the source, so a wait for the next item ends when it is cancelled.
	/// </remarks>
	public static async IAsyncEnumerable<T> WithGracefulCancellation<T>(this IAsyncEnumerable<T> This, [EnumeratorCancellation] CancellationToken Token)
	{
		await using var Enumerator = This.GetAsyncEnumerator(Token);
		while (Token.ShouldContinue())
		{
			bool HasNext;
			try
			{
				HasNext = await Enumerator.MoveNextAsync().ConfigureAwait(false);
			}
			catch (OperationCanceledException) when (Token.IsCancellationRequested)
			{
				break;
			}

			if (!HasNext)
			{
				break;
			}

			yield return Enumerator.Current;
		}
	}
}
