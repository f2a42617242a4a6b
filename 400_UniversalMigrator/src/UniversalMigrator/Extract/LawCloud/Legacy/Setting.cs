/*
 * Reads DocumentDirectory from a legacy database. Parser fills it by passing StringTable entry 39
 * to TryParseString. ListAsync passes that parser and the text of entry 40 to
 * LegacyParser.ListAsync, yielding each row as a Setting.
 */
using Strings;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LawCloud.Legacy;

internal record Setting : LegacyRecord
{
	public required string DocumentDirectory { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(DocumentDirectory);
	}

	private static Setting Parser(DataReaderParserContext Context)
	{
		return new Setting()
		{
			DocumentDirectory = Context.TryParseString(StringTable.GetString39(), true),
		};
	}

	public static IAsyncEnumerable<Setting> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var x = StringTable.GetString40();
		return LegacyParser.ListAsync<Setting>(ConnectionString, ConnectionType, Parser, x, Token);
	}
}
