namespace CsvHelper;

/// <summary>
/// Reads CSV files of <see cref="CsvRecordAttribute"/> records.
/// </summary>
public static class Read
{
	/// <summary>
	/// The records of the file, in order, its first line being the header.
	/// </summary>
	public static LinkedList<T> FromFile<T>(string FullPath)
	{
		using var Reader = CsvReader.Create(File.OpenRead(FullPath), null, false);

		return new LinkedList<T>(Reader.GetRecords<T>());
	}
}
