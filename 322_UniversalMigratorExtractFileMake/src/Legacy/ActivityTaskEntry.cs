/*
 * Reads rows of the ActivityTaskEntries table into ActivityTaskEntry records and formats them as
 * text. Parser fills the inherited audit fields, IsActive and Notes. ListAsync passes Parser, the
 * table and the optional cancellation token to LegacyParser.ListAsync, which returns an async
 * stream of records. ToString prefixes the member list with the schema table name.
 */
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FileMakerPro.Legacy;

/// <seealso cref="AuditRecord" />
internal record ActivityTaskEntry : AuditRecord
{
    public required bool IsActive { get; init; }
    public required string Notes { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);

    /// <summary>
    /// The audit fields and Notes come from dedicated context helpers rather than TryParseString,
    /// so no column constants from ActivityTaskEntries are referenced here.
    /// </summary>
    static private ActivityTaskEntry Parser(DataReaderParserContext Context) => new()
    {
        #region Audit Record
        Id =                                    Context.Id(),
        Created_At =                            Context.Created_At(),
        Updated_At =                            Context.Updated_At(),
        Created_By =                            Context.Created_By(),
        Updated_By =                            Context.Updated_By(),
        IsActive =                              Context.IsActive()
                                              , // Last Property has ','
        #endregion Audit Record

        Notes =                                 Context.Notes()
        };

    /// <summary>
    /// Token defaults to none, so callers that omit it cannot cancel the listing through this
    /// parameter.
    /// </summary>
    static public IAsyncEnumerable<ActivityTaskEntry> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) => LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, ActivityTaskEntries._.Table, Token);

    #region Record
    public override string ToString()
    {
        StringBuilder text = new();

        text.Append(ActivityTaskEntries._.SchemaTable);
        text.Append(' ');
        text.Append('{');

        if (PrintMembers(text))
            text.Append(' ');

        text.Append('}');

        return text.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(',').Append(' ');

        // Anonymous objects give output such as "{ IsActive = False }", which carries the member
        // name without hand-written labels.
        builder.Append(new { IsActive });

        builder.Append(',').Append(' ');
        builder.Append(new { Notes });

        return true;
    }
    #endregion Record
}
