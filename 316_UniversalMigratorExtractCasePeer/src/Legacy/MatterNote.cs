/*
 * Reads case notes from the legacy database. ListAsync streams the note query through LegacyParser
 * with Parser as the row mapper, and Parser turns each row into one MatterNote.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.CasePeerDb.Legacy;

/// <summary>
/// A note written on a case. Drafts are migrated as invisible notes.
/// </summary>
internal partial record MatterNote : LegacyRecord<long>
{
	public required long MatterId { get; init; }
	public required string? Description { get; init; }
	public required bool Is_Draft { get; init; }
	/// <summary>
	/// The value read from the column goes through ZeroIsNull before it is stored, which is why
	/// this id is nullable.
	/// </summary>
	public required long? Created_By { get; init; }
	public required DateTime Created_At { get; init; }
	public required DateTime Updated_At { get; init; }

	/// <summary>
	/// The debugger display shows the base record's data followed by the note text.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Description);

	[Parser]
	private static MatterNote Parser(DataReaderParserContext Context)
		=> new()
		{
			Id = Context.Id(),
			MatterId = Context.MatterId(),
			Description = Context.TryParseString(Column.MatterNote_Description, true),
			Is_Draft = Context.TryParseBool(Column.MatterNote_Is_Draft),
			Created_By = Context.TryParseLong(Column.MatterNote_Created_By).ZeroIsNull(),
			Created_At = Context.Created_At(),
			Updated_At = Context.Updated_At(),
		};

	/// <summary>
	/// Rows stream one by one as the query reads them. Without a token, the read cannot be
	/// cancelled.
	/// </summary>
	public static IAsyncEnumerable<MatterNote> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL_MatterNote, Token);
}
