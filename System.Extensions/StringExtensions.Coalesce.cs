namespace System;

public static partial class StringExtensions
{
	/// <summary>
	/// The first of the given strings that is not null, or "" when all are null; e.g.
	/// null.Coalesce("a", "b") gives "a".
	/// </summary>
	public static string Coalesce(this string? This, params string?[] Others)
	{
		var Ret = This;
		foreach (var Other in Others)
		{
			Ret ??= Other;
		}
		return Ret ?? "";
	}

	/// <summary>
	/// The first string of the sequence that is not null, or "" when there is none.
	/// </summary>
	public static string Coalesce(this IEnumerable<string?>? This)
	{
		foreach (var Item in This ?? [])
		{
			if (Item is not null)
			{
				return Item;
			}
		}
		return "";
	}
}
