/*
 * Lists document templates from the LETTERS table as records keyed by file name, and adds that
 * name to the debugger display.
 */
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Prevail.Legacy;

// ReSharper disable IdentifierTypo
internal record DocumentTemplate : LegacyRecord<string>
{
	public required string FileName { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(FileName);
	}

	// ReSharper restore IdentifierTypo
	private static DocumentTemplate Parser(DataReaderParserContext Context)
	{
		// Id and FileName both read the FILENAME column, so the file name serves as the key; two
		// rows with the same name would give equal Ids.
		return new DocumentTemplate
		{
			Id = Context.TryParseString("FILENAME"),
			FileName = Context.TryParseString("FILENAME")
		};
	}

	public static IAsyncEnumerable<DocumentTemplate> ListAsync(string ConnectionString,
		DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// ReSharper disable once StringLiteralTypo
		var SqlTable = "LETTERS";

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SqlTable, Token);
	}
}
