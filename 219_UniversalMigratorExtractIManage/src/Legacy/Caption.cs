/*
 * Reads the rows of the CAPTN table into Caption records, each pairing a field name with its
 * caption text and language. Parser turns one data-reader row into a record, and ListAsync runs
 * the fixed query and streams the parsed rows through LegacyParser.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.IManage.Legacy;

internal record Caption : LegacyRecord
{
	public required long SsNum { get; init; }

	public required long KindId { get; init; }

	public required CaptionKind Kind { get; init; }

	public required string Subject { get; init; }

	public required string Field { get; init; }

	public required long LanguageId { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Shows the record in the debugger as a Field-to-Subject mapping, added after whatever the
		// base record already displays.
		return base.GetDebuggerDisplayBuilder(Builder).Data.AddMapping(Field, Subject);
	}

	private static Caption Parser(DataReaderParserContext Context)
	{
		return new Caption
		{
			SsNum = Context.TryParseLong("SS_NUM"),
			Kind = CaptionKinds.Parse(Context.TryParseLong("KIND_ID")),
			KindId = Context.TryParseLong("KIND_ID"),
			Subject = Context.TryParseString("SUBJECT", true),
			Field = Context.TryParseString("FIELD_NAME", true),
			LanguageId = Context.TryParseLong("LANGUAGE_ID")
		};
	}

	public static IAsyncEnumerable<Caption> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default(CancellationToken))
	{
		string Sql = "SELECT CAPTN.SS_NUM, CAPTN.KIND_ID, CAPTN.SUBJECT, CAPTN.FIELD_NAME, CAPTN.LANGUAGE_ID FROM CAPTN";
		return LegacyParser.ListAsync<Caption>(ConnectionString, ConnectionType, Parser, Sql, Token);
	}
}
