namespace System;

public static partial class StringExtensions_Join
{
	/// <summary>
	/// Joins the items' texts with the separator, Depth of it between each two (one by default),
	/// e.g. ['a', 'b'].Join("-") gives "a-b"; nulls count as empty.
	/// </summary>
	public static string Join<T>(this IEnumerable<T> This, string Separator = "", int Depth = 1) => string.Join(string.Concat(Enumerable.Repeat(Separator, Depth)), This);

	/// <inheritdoc cref="Join{T}(IEnumerable{T}, string, int)"/>
	public static string Join<T>(this IEnumerable<T> This, char Separator, int Depth = 1) => This.Join(new string(Separator, Depth));

	/// <summary>
	/// Joins the strings with line breaks, LineBreakDepth of them between each two (one by
	/// default); null strings count as empty.
	/// </summary>
	public static string JoinLine(this IEnumerable<string?> This, int LineBreakDepth = 1) => string.Join(string.Concat(Enumerable.Repeat(Environment.NewLine, LineBreakDepth)), This);
}
