namespace UniversalMigrator.Extract.ValmeRa.Agents;

internal static class DataReaderParserContextExtensions
{
	/// <summary>
	/// Reads a text column; with throwOnEmpty a null or blank value throws instead of coming back.
	/// </summary>
	public static string TryParseString(this DataReaderParserContext This, string ColumnName, bool throwOnEmpty)
	{
		var Text = This.TryParseString(ColumnName);
		return throwOnEmpty && Text.IsBlank()
			? throw new InvalidOperationException($"{ColumnName} is empty.")
			: Text!;
	}
}
