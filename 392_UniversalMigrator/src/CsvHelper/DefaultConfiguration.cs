using System.Globalization;

namespace CsvHelper;

/// <summary>
/// The project's own default CSV settings, kept in the CsvHelper namespace.
/// </summary>
public static class DefaultConfiguration
{
	/// <summary>
	/// A new set of reader options, reading values in the invariant culture; callers copy it with
	/// <c>with</c> to change a setting.
	/// </summary>
	public static CsvReaderOptions ReaderOptions() => new()
	{
		FormatProvider = CultureInfo.InvariantCulture,
	};
}
