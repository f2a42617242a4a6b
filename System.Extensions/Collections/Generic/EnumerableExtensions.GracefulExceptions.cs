namespace System.Collections.Generic;

public static partial class EnumerableExtensions
{
	/// <summary>
	/// Yields the items until the source throws, then ends quietly; the exception is ignored.
	/// </summary>
	public static IAsyncEnumerable<T> WithGracefulExceptions<T>(this IAsyncEnumerable<T> This) => This.WithGracefulExceptions(x => x.Ignore());

	/// <summary>
	/// Yields the items until the source throws, then hands the exception to OnError and ends
	/// quietly.
	/// </summary>
	public static async IAsyncEnumerable<T> WithGracefulExceptions<T>(this IAsyncEnumerable<T> This, Action<Exception> OnError)
	{
		await using var Enumerator = This.GetAsyncEnumerator();
		while (true)
		{
			bool HasNext;
			try
			{
				HasNext = await Enumerator.MoveNextAsync().ConfigureAwait(false);
			}
			catch (Exception Error)
			{
				OnError(Error);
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
