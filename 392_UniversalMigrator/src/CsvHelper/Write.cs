namespace CsvHelper;

/// <summary>
/// Writes CSV files of <see cref="CsvRecordAttribute"/> records.
/// </summary>
public static class Write
{
	/// <summary>
	/// Writes the header and the records to the file, replacing it.
	/// </summary>
	public static void ToFile<T>(string FullPath, IEnumerable<T> Records)
	{
		using var Writer = CsvWriter.Create(File.Create(FullPath), null, false);

		Writer.WriteRecords(Records);
	}
}
