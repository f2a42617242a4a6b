namespace UniversalMigrator.Extract.Simulation.Agents;

/// <summary>
/// The delimiters that a CSV is read with, one type each, so that the settings of a
/// <see cref="CsvReader{TDelimiter}"/> are chosen by type.
/// </summary>
internal static class Delimiter
{
	internal sealed class Comma;
}

/// <summary>
/// The settings of a CSV read with <typeparamref name="TDelimiter"/>: the frames write their date
/// values in the format such a reader takes them in.
/// </summary>
internal static class CsvReader<TDelimiter>
{
	/// <summary>
	/// Dates as year, month and day (ISO 8601), which reads the same under every culture.
	/// </summary>
	public static string InputDateFormat => "yyyy-MM-dd";
}
