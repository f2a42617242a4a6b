/*
 * Reads rows of the ActivityMessages table into ActivityMessage records and formats them as text.
 * Parser fills the inherited audit fields, IsActive and Notes, and ListAsync forwards that Parser
 * with the table and the cancellation token to LegacyParser.ListAsync. ToString labels the output
 * with the schema table name rather than the record type.
 */
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FileMakerPro.Legacy;

/// <seealso cref="AuditRecord" />
internal record ActivityMessage : AuditRecord
{
    public required bool IsActive { get; init; }
    public required string Notes { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);

    /// <summary>
    /// The compiler enforces only that required properties are set here. A new property must also
    /// be added to PrintMembers by hand, or it will not appear in ToString output.
    /// </summary>
    static private ActivityMessage Parser(DataReaderParserContext Context) => new()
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

    static public IAsyncEnumerable<ActivityMessage> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) => LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, ActivityMessages._.Table, Token);

    #region Record
    public override string ToString()
    {
        StringBuilder text = new();

        text.Append(ActivityMessages._.SchemaTable);
        text.Append(' ');
        text.Append('{');

        // PrintMembers always returns true here, so the text always ends with " }" after the
        // members.
        if (PrintMembers(text))
            text.Append(' ');

        text.Append('}');

        return text.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // The comma is written only when the base printed at least one member, which keeps the
        // base fields and IsActive correctly separated.
        if (base.PrintMembers(builder))
            builder.Append(',').Append(' ');

        builder.Append(new { IsActive });

        builder.Append(',').Append(' ');
        builder.Append(new { Notes });

        return true;
    }
    #endregion Record
}
