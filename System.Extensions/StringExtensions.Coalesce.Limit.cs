namespace System;

public static partial class StringExtensions
{
	/// <summary>
	/// The first string of the sequence that is not null, cut to at most <paramref name="Limit"/>
	/// characters; "" when there is none.
	/// </summary>
	[System.Runtime.CompilerServices.OverloadResolutionPriority(-1)]
	public static string Coalesce(this IEnumerable<string?>? This, int Limit)
	{
		var Value = This.Coalesce();
		return Value.Length > Limit ? Value[..Math.Max(Limit, 0)] : Value;
	}

	/// <summary>
	/// The strings of the sequence that are not blank (as <see cref="StringExtensions_NullAndEmpty.WhereIsNotBlank"/>).
	/// </summary>
	public static IEnumerable<string> NotBlank(this IEnumerable<string?>? This) => This.WhereIsNotBlank();

	/// <summary>
	/// The strings joined with <paramref name="separator"/> between them.
	/// </summary>
	public static string ToString(this IEnumerable<string?>? This, string separator) => string.Join(separator, This.EmptyIfNull());
}
