namespace System;

public static partial class StringExtensions_NullAndEmpty
{
	/// <summary>
	/// Keeps the strings that are neither null nor empty, in order; white space is kept, unlike
	/// <see cref="WhereIsNotBlank"/>. A null sequence gives none.
	/// </summary>
	public static IEnumerable<string> WhereIsNotNullOrEmpty(this IEnumerable<string?>? This)
	{
		foreach (var Item in This ?? [])
		{
			if (Item.IsNotNullOrEmpty())
			{
				yield return Item;
			}
		}
	}
}
