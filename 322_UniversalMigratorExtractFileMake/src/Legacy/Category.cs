/*
 * Reads rows of the Categories table into Category records and formats them as text. Parser fills
 * the inherited audit fields, IsActive, Subject and Notes from a DataReaderParserContext, and
 * ListAsync hands that Parser and the table to LegacyParser.ListAsync. The debugger display adds
 * Subject to the base display. ToString labels the output with the schema table name.
 */
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FileMakerPro.Legacy;

/// <seealso cref="AuditRecord" />
internal record Category : AuditRecord
{
    public required bool IsActive { get; init; }
    public required string Subject { get; init; }
    public required string Notes { get; init; }

    /// <summary>
    /// Subject is added to the Data part of the inherited debugger display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

    static private Category Parser(DataReaderParserContext Context) => new()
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

        Subject =                               Context.TryParseString(Categories.Subject)
        , Notes =                               Context.Notes()
        };

    static public IAsyncEnumerable<Category> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) => LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Categories._.Table, Token);

    #region Record
    public override string ToString()
    {
        StringBuilder text = new();

        text.Append(Categories._.SchemaTable);
        text.Append(' ');
        text.Append('{');

        if (PrintMembers(text))
            text.Append(' ');

        text.Append('}');

        return text.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // When the base writes members, a comma and a space separate them from IsActive. Otherwise
        // IsActive is the first item, right after "{ ".
        if (base.PrintMembers(builder))
            builder.Append(',').Append(' ');

        builder.Append(new { IsActive });

        builder.Append(',').Append(' ');
        // For a Subject of "Billing", this appends "{ Subject = Billing }" between the IsActive
        // and Notes entries.
        builder.Append(new { Subject });

        builder.Append(',').Append(' ');
        builder.Append(new { Notes });

        return true;
    }
    #endregion Record
}
