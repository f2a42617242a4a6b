using System;
using System.Threading;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PeldaRix.Legacy;

/// <summary>
/// General notes for a matter.
/// </summary>
record MatterNote : AuditRecord<long>
{
    /// <summary>
    /// Reference to the matter.
    /// </summary>
	public required long MatterId { get; init; }

    /// <summary>
    /// Subject of the note.
    /// </summary>
	public required string Subject { get; init; }

    /// <summary>
    /// Description of the note.
    /// </summary>
	public required string Description { get; init; }

    /// <summary>
    /// Action date for the note.
    /// </summary>
	public required DateTime? Action_At { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Subject);
	/// <summary>
	/// Maps one note row. Unlike extra fields, a note has its own key, so one matter can own many
	/// notes linked through MatterId.
	/// </summary>
	private static MatterNote Parser(DataReaderParserContext Context) => new()
		{
            Id = Context.TryParseLong("Note_ID"),
			MatterId = Context.TryParseLong("Matter_ID"),
			Subject = Context.TryParseString("Subject", Nullable: true),
			Description = Context.TryParseString("Comment", Nullable: true),
            Action_At = Context.TryParseDateTime("Date").OldIsNull(),
			Created_By_UserId = Context.Created_By("Inserting_User"),
			Updated_By_UserId = Context.Updated_By("Updating_User"),
			Created_At_Local = Context.Created_At("Insert_DateTime"),
			Updated_At_Local = Context.Updated_At("Update_DateTime")
		};

    /// <summary>
    /// Lists all matter notes from the legacy database.
    /// </summary>
    public static IAsyncEnumerable<MatterNote> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// Column names read by Parser must match those returned by this query; rows are parsed
		// lazily while the caller enumerates.
		string query = PeldaRixQueries.Matters.Notes();
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
	}
}
