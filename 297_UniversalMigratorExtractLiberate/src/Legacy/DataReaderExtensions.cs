namespace UniversalMigrator.Extract.Liberate.Legacy;

/// <summary>
/// Readers of the id, code, type and description columns of a row, by the column's name; the text
/// columns are trimmed.
/// </summary>
internal static class DataReaderExtensions
{
	public static long Id(this DataReaderParserContext This, string Column) => This.TryParseLong(Column);

	public static string Code(this DataReaderParserContext This, string Column) => This.TryParseString(Column, true)!;

	public static string Type(this DataReaderParserContext This, string Column) => This.TryParseString(Column, true)!;

	public static string Description(this DataReaderParserContext This, string Column) => This.TryParseString(Column, true)!;
}

/// <summary>
/// The client type from its raw code; a code that is not listed gives Unknown.
/// </summary>
internal static class ClientTypes
{
	public static ClientType Parse(string? Input) => Input.Parse().AsLong().TryGetValue() switch
	{
		1 => ClientType.Company,
		2 => ClientType.Person,
		_ => ClientType.Unknown,
	};
}
