namespace CsvHelper;

/// <summary>
/// Shared <see cref="DynamicCsv"/> values.
/// </summary>
public static class DynamicCsvs
{
	/// <summary>
	/// A row with no columns.
	/// </summary>
	public static DynamicCsv None { get; } = new();
}
