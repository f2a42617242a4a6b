using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Omega.Legacy;

/// <summary>
/// A free-text note attached to a matter. Several notes can share one MatterId.
/// </summary>
internal record MatterNote: LegacyRecord<string>
{
    public required string MatterId { get; init; }
    public required string Description { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Description)
            .Postfix.AddExpression(MatterId);

    /// <summary>
    /// Description is read as a string like the other columns; notes are carried as text and not
    /// interpreted here.
    /// </summary>
    private static MatterNote Parser(DataReaderParserContext Context)
    {
        return new MatterNote
        {
            // The query selects no RowID column, so it is read only where the result has one; else the
            // note is keyed by its matter and text, and a repeated note by its count too, so notes of one
            // result do not share an id.
            Id = Context.ColumnNames.Contains("RowID") ? Context.TryParseString("RowID", true) : Context.Unique(Frame.AggregateId(Context.TryParseString("Matter_ID", true), Context.TryParseString("Description", true))),
            MatterId = Context.TryParseString("Matter_ID", true),
            Description = Context.TryParseString("Description", true)
        };
    }

    /// <summary>
    /// Only Matter_ID and Description are selected, and there is no ORDER BY, so the note order is
    /// whatever the database returns.
    /// </summary>
    public static IAsyncEnumerable<MatterNote> ListAsync(
        string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) => 
            LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, """
                SELECT
                    Matter_ID, Description
                FROM Matter_Note
                """, Token);
}
