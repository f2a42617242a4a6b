namespace UniversalMigrator.Extract.TelteFen.Legacy;

using System.Collections.Generic;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

using static UniversalMigrator.Storage.Legacy.ParsingExtensions;

/// <summary>
/// Represents a contact matter note.
/// </summary>
internal record ContactMatterNote : LegacyBase
{
	/// <summary>
	/// The matter associated with the note.
	/// </summary>
	public required long? MatterId { get; init; }

	/// <summary>
	/// The kind of contact associated with this note.
	/// </summary>
	public required ContactKind ContactKind { get; init; }

	/// <summary>
	/// The contact associated with this note.
	/// </summary>
	public required long? ContactId { get; init; }

	/// <summary>
	/// The type of note this is.
	/// </summary>
	public required long? NoteTypeId { get; init; }

	/// <summary>
	/// The body of the note formatted as HTML.
	/// </summary>
	public required string? BodyHtml { get; init; }

	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
.Data.Add(this.ContactKind)
			.Postfix.AddExpression(this.MatterId, "M:")
			.Postfix.AddExpression(this.ContactId, "C:")
			.Postfix.AddExpression(this.NoteTypeId, "T:");

	/// <summary>
	/// Maps one row of the query below into a note, looking each value up by its column alias, so
	/// renaming an alias there means renaming it here too. The contact id passes through
	/// ZeroIsNull, so a zero in that column is read as no contact rather than as a reference to a
	/// contact with id zero. Both timestamps pass through OldIsNull, so the created and updated
	/// dates can come back null even when the column holds a value.
	/// </summary>
	private static ContactMatterNote Parser(DataReaderParserContext Context)
		=> new()
{
			Id = Context.TryParseLong("MatterNoteID"),
			MatterId = Context.TryParseLong("MatterID"),
			ContactKind = Context.ParseContactKind("ContactType"),
			ContactId = Context.TryParseLong("ContactID").ZeroIsNull(),
			NoteTypeId = Context.TryParseLong("MatterNoteTypeID"),
			BodyHtml = Context.TryParseString("NoteHTML"),
			Created_ById = Context.TryParseLong("CreatedBy"),
			Created_At = Context.TryParseDateTime("CreatedDate").OldIsNull(),
			Updated_ById = Context.TryParseLong("UpdatedBy"),
			Updated_At = Context.TryParseDateTime("UpdatedDate").OldIsNull(),
		};

	/// <summary>
	/// Queries records from the database as an asynchronous enumerable.
	/// </summary>
	/// <param name="ConnectionString">The connection string to use when connecting to the database.</param>
	/// <param name="ConnectionType">The type of database being connected to.</param>
	/// <param name="Token">Optional. A cancellation token that can be used to cancel the work.</param>
	/// <returns>An asynchronous enumerable that can be traversed to retrieve the rows from the query as they arrive from the database.</returns>
	public static IAsyncEnumerable<ContactMatterNote> ListAsync(string ConnectionString,
		DatabaseConnectionType ConnectionType, System.Threading.CancellationToken Token = default)
	{
		// Every column is aliased to the exact name the parser asks for. The query has no filter
		// or ordering, so every note row is returned in whatever order the database chooses.
		const string query = """
			SELECT
				[MatterNote].[MatterNoteID] AS [MatterNoteID],
				[MatterNote].[MatterID] AS [MatterID],
				[MatterNote].[ContactType] AS [ContactType],
				[MatterNote].[ContactID] AS [ContactID],
				[MatterNote].[MatterNoteTypeID] AS [MatterNoteTypeID],
				[MatterNote].[NoteHTML] AS [NoteHTML],
				[MatterNote].[CreatedBy] AS [CreatedBy],
				[MatterNote].[CreatedDate] AS [CreatedDate],
				[MatterNote].[UpdatedBy] AS [UpdatedBy],
				[MatterNote].[UpdatedDate] AS [UpdatedDate]
			FROM [MatterNote]
			""";

		// Parsing happens as rows arrive, one row at a time through the parser above, so a caller
		// that stops enumerating early never reads the remaining rows.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
	}
}
