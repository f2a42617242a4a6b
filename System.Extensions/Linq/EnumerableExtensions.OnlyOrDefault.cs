namespace System.Linq;

public static class EnumerableExtensions_OnlyOrDefault
{
	/// <summary>
	/// The one element when there is exactly one, else default (none, or more than one).
	/// </summary>
	public static T? OnlyOrDefault<T>(this IEnumerable<T>? This)
	{
		var Result = default(T);
		var Count = 0;
		foreach (var Item in This.EmptyIfNull())
		{
			if (++Count > 1)
			{
				return default;
			}

			Result = Item;
		}

		return Result;
	}
}
