namespace System.Data;

/// <summary>
/// Date reading for callers that want no date where the column holds none.
/// </summary>
public static class DataReaderParserContextExtensions_ParseDateTime
{
	/// <summary>
	/// The column's date, or null where its value is null.
	/// </summary>
	public static DateTime? ParseDateTime(this DataReaderParserContext This, string FieldName)
		=> This.TryParseString(FieldName, Trim: false) is null ? null : This.TryParseDateTime(FieldName);
}
