namespace CsvHelper.Configuration;

/// <summary>
/// The project's own ready-made CSV settings, kept in the CsvHelper namespace.
/// </summary>
public static class CsvConfigurationHelpers
{
	/// <summary>
	/// Handlers for <see cref="CsvReaderOptions.OnMalformedRecord"/>.
	/// </summary>
	public static class OnMalformedRecord
	{
		/// <summary>
		/// Takes no note of a malformed record: the reader goes on as its
		/// <see cref="CsvReaderOptions.MalformedData"/> setting says.
		/// </summary>
		public static Action<CsvMalformedRecord> Ignore { get; } = Record => { };
	}
}
