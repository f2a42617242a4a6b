using System.Globalization;

namespace UniversalMigrator.Extract.Docketwise;

/// <summary>
/// Reads values that the key/value columns hold as text.
/// </summary>
internal static class Parsing
{
	/// <summary>
	/// The whole number that the text holds, or null where it is blank or not a whole number.
	/// </summary>
	public static long? TryParseLong(string? Text)
		=> long.TryParse(Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var Value) ? Value : null;
}
