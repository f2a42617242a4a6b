namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

/// <summary>
/// The kinds of character that the time columns are filtered by.
/// </summary>
internal enum CharType
{
	Number,
}

internal static class CharTypeExtensions
{
	/// <summary>
	/// The characters of the text that are of the kind, in order; null gives none.
	/// </summary>
	public static IEnumerable<char> WhereIs(this string? This, CharType Type)
		=> (This ?? string.Empty).Where(x => Type switch
		{
			CharType.Number => char.IsDigit(x),
			_ => false,
		});
}
