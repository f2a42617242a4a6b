namespace CsvHelper;

/// <summary>
/// Writes CSV text of <see cref="CsvRecordAttribute"/> records. Part-local until the Write class
/// of UniversalMigrator.Agents (which has ToFile) holds it; 229 writes it part-local too.
/// </summary>
internal static class Write
{
	/// <summary>
	/// The header and the records as CSV text.
	/// </summary>
	public static string ToString<T>(IEnumerable<T> Records)
	{
		using var Text = new StringWriter();

		using (var Writer = CsvWriter.Create(Text, null, true))
		{
			Writer.WriteRecords(Records);
		}

		return Text.ToString();
	}
}
