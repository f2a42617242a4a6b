/*
 * Reads rows of the ActivityPhoneCalls table into ActivityPhoneCall records and formats them as
 * text. Parser fills the inherited audit fields, IsActive and Notes from a
 * DataReaderParserContext. ListAsync passes that Parser and the table to LegacyParser.ListAsync.
 * ToString and PrintMembers build the text form starting with the schema table name.
 */
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FileMakerPro.Legacy;

/// <seealso cref="AuditRecord" />
internal record ActivityPhoneCall : AuditRecord
{
    public required bool IsActive { get; init; }
    public required string Notes { get; init; }

    /// <summary>
    /// Returns the base display unchanged, so phone calls show only the audit-record fields in the
    /// debugger.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);

    static private ActivityPhoneCall Parser(DataReaderParserContext Context) => new()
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

    static public IAsyncEnumerable<ActivityPhoneCall> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) => LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, ActivityPhoneCalls._.Table, Token);

    #region Record
    public override string ToString()
    {
        StringBuilder text = new();

        // The output is the schema table name, a space and an opening brace, then the members,
        // then a space and the closing brace; with members present it looks like "<table> { ..., {
        // Notes = x } }".
        text.Append(ActivityPhoneCalls._.SchemaTable);
        text.Append(' ');
        text.Append('{');

        if (PrintMembers(text))
            text.Append(' ');

        text.Append('}');

        return text.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // Inherited members come first, and a separator follows only if the base wrote any.
        if (base.PrintMembers(builder))
            builder.Append(',').Append(' ');

        builder.Append(new { IsActive });

        builder.Append(',').Append(' ');
        builder.Append(new { Notes });

        return true;
    }
    #endregion Record
}
