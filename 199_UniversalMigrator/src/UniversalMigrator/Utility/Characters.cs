namespace UniversalMigrator.Utility;

/// <summary>
/// Character sets and filters the contact helpers clean phone numbers with.
/// </summary>
internal static class Characters
{
	public static string AscDigitsAndPlusSign { get; } = "0123456789+";

	public static string AscDigitsAndPlusOrHyphen { get; } = "0123456789+-";

	public enum CharType
	{
		Whitespace,
	}

	/// <summary>
	/// The characters of the text that are of the type, in order; null gives "".
	/// </summary>
	public static string WhereIs(this string? This, CharType Type)
		=> string.Concat((This ?? string.Empty).Where(x => Type switch
		{
			CharType.Whitespace => char.IsWhiteSpace(x),
			_ => false,
		}));
}
