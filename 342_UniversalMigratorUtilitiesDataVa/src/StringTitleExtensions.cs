using System.Globalization;

namespace UniversalMigrator.Utilities.DataValidation.Agents;

internal static class StringTitleExtensions
{
	/// <summary>
	/// The text with each word capitalized and the rest of the word in lower case; null gives an
	/// empty text.
	/// </summary>
	public static string Title(this string? Value) => CultureInfo.InvariantCulture.TextInfo.ToTitleCase((Value ?? string.Empty).ToLowerInvariant());
}
