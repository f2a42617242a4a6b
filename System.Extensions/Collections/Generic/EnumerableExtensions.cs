namespace System.Collections.Generic;

/// <summary>
/// Null-tolerant helpers on sequences.
/// </summary>
public static partial class EnumerableExtensions
{
	/// <summary>
	/// A null sequence becomes an empty one.
	/// </summary>
	public static IEnumerable<T> EmptyIfNull<T>(this IEnumerable<T>? This) => This ?? [];

	/// <summary>
	/// A null array becomes an empty one.
	/// </summary>
	public static ImmutableArray<T> EmptyIfNull<T>(this ImmutableArray<T>? This) => This is { IsDefault: false } Value ? Value : [];

	/// <summary>
	/// A null sequence becomes an empty one.
	/// </summary>
	public static IAsyncEnumerable<T> EmptyIfNull<T>(this IAsyncEnumerable<T>? This) => This ?? AsyncEnumerable.Empty<T>();

	/// <summary>
	/// Drops the null items, keeping the order of the rest.
	/// </summary>
	public static IEnumerable<T> WhereIsNotNull<T>(this IEnumerable<T?> This) where T : class
	{
		foreach (var Item in This)
		{
			if (Item is not null)
			{
				yield return Item;
			}
		}
	}

	/// <summary>
	/// Drops the items without a value and unwraps the rest, e.g. [1, null, 2] gives [1, 2].
	/// </summary>
	public static IEnumerable<T> WhereIsNotNull<T>(this IEnumerable<T?> This) where T : struct
	{
		foreach (var Item in This)
		{
			if (Item is { } Value)
			{
				yield return Value;
			}
		}
	}

	public static async IAsyncEnumerable<T> WhereIsNotNull<T>(this IAsyncEnumerable<T?> This) where T : class
	{
		await foreach (var Item in This.ConfigureAwait(false))
		{
			if (Item is not null)
			{
				yield return Item;
			}
		}
	}

	public static async IAsyncEnumerable<T> WhereIsNotNull<T>(this IAsyncEnumerable<T?> This) where T : struct
	{
		await foreach (var Item in This.ConfigureAwait(false))
		{
			if (Item is { } Value)
			{
				yield return Value;
			}
		}
	}

	/// <summary>
	/// Runs the action on each item in order.
	/// </summary>
	public static void ForEach<T>(this IEnumerable<T> This, Action<T> Action)
	{
		foreach (var Item in This)
		{
			Action(Item);
		}
	}
}
