using System.Globalization;
using System.Text.RegularExpressions;

namespace UniversalMigrator.Connectivity.DocuWare;

/// <summary>
/// The JSON date text that counts milliseconds since 1970-01-01 UTC, e.g. "/Date(1700000000000)/",
/// with the offset it was written in where given, e.g. "/Date(1700000000000+0100)/".
/// </summary>
internal static partial class EpochJsonDateFormat
{
	[GeneratedRegex(@"^/Date\((-?\d+)([+-]\d{4})?\)/$")]
	private static partial Regex Pattern();

	/// <summary>
	/// False, without throwing, for text in another form or a date or offset out of range.
	/// </summary>
	public static bool TryParse(string? input, out DateTimeOffset result)
	{
		result = default;

		if (input is null || Pattern().Match(input) is not { Success: true } Match)
		{
			return false;
		}

		try
		{
			result = DateTimeOffset.FromUnixTimeMilliseconds(long.Parse(Match.Groups[1].Value, CultureInfo.InvariantCulture));

			if (Match.Groups[2].Success)
			{
				var Offset = Match.Groups[2].Value;
				var Span = new TimeSpan(int.Parse(Offset.AsSpan(1, 2), CultureInfo.InvariantCulture), int.Parse(Offset.AsSpan(3, 2), CultureInfo.InvariantCulture), 0);
				result = result.ToOffset(Offset[0] == '-' ? -Span : Span);
			}

			return true;
		}
		catch (Exception Error) when (Error is ArgumentException or OverflowException)
		{
			result = default;
			return false;
		}
	}
}
