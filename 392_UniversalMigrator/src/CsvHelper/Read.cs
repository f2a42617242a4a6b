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

	/// <summary>
	/// The records of the stream from where it stands, in order, its first line being the header; the
	/// stream stays open.
	/// </summary>
	public static LinkedList<T> FromStream<T>(Stream Stream)
	{
		using var Reader = CsvReader.Create(Stream, null, true);

		return new LinkedList<T>(Reader.GetRecords<T>());
	}

	/// <summary>
	/// <see cref="FromStream{T}(Stream)"/> read with the given options (e.g. how malformed records
	/// are handled).
	/// </summary>
	public static LinkedList<T> FromStream<T>(this Stream Stream, CsvReaderOptions? Options)
	{
		using var Reader = CsvReader.Create(Stream, Options, true);

		return new LinkedList<T>(Reader.GetRecords<T>());
	}
}
