using System.Runtime.CompilerServices;

namespace System.Threading.Tasks;

public static class AsyncQueries
{
	/// <summary>
	/// Reads the sources in order: the first that yields any value supplies all of its values, and the
	/// ones after it are not read; a source that yields nothing hands on to the next.
	/// </summary>
	public static async IAsyncEnumerable<T> GetFirstWithResults<T>(IEnumerable<IAsyncEnumerable<T>> Sources, [EnumeratorCancellation] CancellationToken Token = default)
	{
		foreach (var Source in Sources)
		{
			var Any = false;
			await foreach (var Value in Source.WithCancellation(Token).ConfigureAwait(false))
			{
				Any = true;
				yield return Value;
			}

			if (Any)
			{
				yield break;
			}
		}
	}
}
