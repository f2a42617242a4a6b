/*
 * Describes one matter row read from a legacy database. Parser builds a Matter from the current
 * reader row, passing the strings from StringTable entries 31 to 33 to the context's parse
 * methods. ListAsync hands that parser and the text of entry 34 to LegacyParser.ListAsync, which
 * returns the rows as an async stream.
 */
using Strings;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LawCloud.Legacy;

internal record Matter : LegacyRecord
{
	public required long ClientId { get; init; }

	public required long MatterId { get; init; }

	public required string Custom_Number { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// The debugger display shows ClientId as the identifier and Custom_Number as data;
		// MatterId is not shown.
		return base.GetDebuggerDisplayBuilder(Builder).Id.Add(ClientId).Data.Add(Custom_Number);
	}

	private static Matter Parser(DataReaderParserContext Context)
	{
		return new Matter()
		{
			ClientId = Context.TryParseLong(StringTable.GetString31()),
			MatterId = Context.TryParseLong(StringTable.GetString32()),
			Custom_Number = Context.TryParseString(StringTable.GetString33(), true),
		};
	}

	public static IAsyncEnumerable<Matter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var x = StringTable.GetString34();
		return LegacyParser.ListAsync<Matter>(ConnectionString, ConnectionType, Parser, x, Token);
	}
}
