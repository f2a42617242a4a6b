namespace UniversalMigrator.Extract.TelteFen.Legacy;

using System.Collections.Generic;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

/// <summary>
/// Represents a matter note type.
/// </summary>
internal record ContactMatterNoteType : LegacyRecord<long>
{
	/// <summary>
	/// Summary of the note type, displayed to the user.
	/// </summary>
	public required string? Subject { get; init; }

	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
.Data.Add(this.Subject);

	/// <summary>
	/// Builds a note type from its id and its display text. These ids are what a note's NoteTypeId
	/// points to, so both sides must read the same MatterNoteTypeID column.
	/// </summary>
	private static ContactMatterNoteType Parser(DataReaderParserContext Context)
		=> new()
{
			Id = Context.TryParseLong("MatterNoteTypeID"),
			Subject = Context.TryParseString("NoteType"),
		};

	/// <summary>
	/// Queries records from the database as an asynchronous enumerable.
	/// </summary>
	/// <param name="ConnectionString">The connection string to use when connecting to the database.</param>
	/// <param name="ConnectionType">The type of database being connected to.</param>
	/// <param name="Token">Optional. A cancellation token that can be used to cancel the work.</param>
	/// <returns>An asynchronous enumerable that can be traversed to retrieve the rows from the query as they arrive from the database.</returns>
	public static IAsyncEnumerable<ContactMatterNoteType> ListAsync(string ConnectionString,
		DatabaseConnectionType ConnectionType, System.Threading.CancellationToken Token = default)
	{
		// Only the two columns the parser reads are selected, and their aliases must match the
		// names used there.
		const string query = """
			SELECT
				[MatterNoteType].[MatterNoteTypeID] AS [MatterNoteTypeID],
				[MatterNoteType].[NoteType] AS [NoteType]
			FROM [MatterNoteType]
			""";

		// Rows are parsed lazily as the caller enumerates, and the token is handed through so the
		// work can be cancelled.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
	}
}
