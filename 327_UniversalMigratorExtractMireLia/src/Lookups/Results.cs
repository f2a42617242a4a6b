using System.Diagnostics.CodeAnalysis;

namespace Framework.Results
{
	/// <summary>
	/// A value that an attempt gave, or none when it failed.
	/// </summary>
	internal readonly record struct TryResult<T>(bool IsSuccess, T? Value)
	{
		public bool TryGetValue([MaybeNullWhen(false)] out T Value)
		{
			Value = this.Value!;
			return IsSuccess;
		}
	}

	internal static class TryResult
	{
		public static TryResult<T> Success<T>(T Value) => new(true, Value);

		public static TryResult<T> Failure<T>() => new(false, default);
	}

	internal static class TryResultExtensions
	{
		/// <summary>
		/// The value as a sequence of one, or an empty one when the attempt failed, so that an
		/// attempt can be a step of an asynchronous query.
		/// </summary>
		public static IAsyncEnumerable<T> Async<T>(this TryResult<T> Input) =>
			(Input.TryGetValue(out var Value) ? [Value] : Array.Empty<T>()).ToAsyncEnumerable();

		public static async IAsyncEnumerable<T> Async<T>(this Task<TryResult<T>> Input)
		{
			if ((await Input).TryGetValue(out var Value))
			{
				yield return Value;
			}
		}
	}
}

namespace UniversalMigrator.Storage.Queries
{
	internal static class QueryResultExtensions
	{
		/// <summary>
		/// The first value found, as a sequence of one, or an empty one.
		/// </summary>
		public static IAsyncEnumerable<T> TryGetAsync<T>(this IEnumerable<T> Input) => Input.Take(1).ToAsyncEnumerable();

		/// <summary>
		/// The only value, as a sequence of one; an empty sequence when there is none or more than
		/// one.
		/// </summary>
		public static IAsyncEnumerable<T> TrySoloAsync<T>(this System.Collections.Immutable.ImmutableArray<T> Input) =>
			(Input.Length == 1 ? [Input[0]] : Array.Empty<T>()).ToAsyncEnumerable();
	}
}
