/*
 * Reads rows of the ActivityEventItems table into ActivityEventItem records and formats them as
 * text. Parser fills the inherited audit fields, IsActive, Status and Notes from a
 * DataReaderParserContext. ListAsync passes that Parser and the table to LegacyParser.ListAsync,
 * which returns the records as an async stream. ToString and PrintMembers replace the record
 * defaults, so the text starts with the schema table name instead of the type name.
 */
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FileMakerPro.Legacy;

/// <seealso cref="AuditRecord" />
internal record ActivityEventItem : AuditRecord
{
    public required bool IsActive { get; init; }
    public required string Status { get; init; }
    public required string Notes { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);

    /// <summary>
    /// Every required property must be set in this initializer or it will not compile. Status is
    /// read by its column through TryParseString, while the audit fields and Notes use dedicated
    /// context helpers.
    /// </summary>
    static private ActivityEventItem Parser(DataReaderParserContext Context) => new()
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

        Status =                                Context.TryParseString(ActivityEventItems.Status)
        , Notes =                               Context.Notes()
        };

    static public IAsyncEnumerable<ActivityEventItem> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) => LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, ActivityEventItems._.Table, Token);

    #region Record
    public override string ToString()
    {
        StringBuilder text = new();

        text.Append(ActivityEventItems._.SchemaTable);
        text.Append(' ');
        text.Append('{');

        // PrintMembers here always returns true, so the space before the closing brace is always
        // written.
        if (PrintMembers(text))
            text.Append(' ');

        text.Append('}');

        return text.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(',').Append(' ');

        builder.Append(new { IsActive });

        builder.Append(',').Append(' ');
        builder.Append(new { Status });

        builder.Append(',').Append(' ');
        builder.Append(new { Notes });

        return true;
    }
    #endregion Record
}
