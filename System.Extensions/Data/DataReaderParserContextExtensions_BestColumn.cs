namespace System.Data;

public static class DataReaderParserContextExtensions_BestColumn
{
	/// <summary>
	/// The first of the given columns that this result holds (matched ignoring case, as
	/// <see cref="DataReaderParserContext.ColumnNames"/> is), so one parser serves tables of
	/// different layouts; where none is held, the first given, which the TryParse readers read as
	/// missing.
	/// </summary>
	public static string BestColumn(this DataReaderParserContext This, params string[] Columns)
	{
		foreach (var Column in Columns)
		{
			if (This.ColumnNames.Contains(Column))
				return Column;
		}

		return Columns.FirstOrDefault() ?? string.Empty;
	}
}
