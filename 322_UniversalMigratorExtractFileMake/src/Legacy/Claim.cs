/*
 * Reads rows of the Claims table into Claim records and formats them as text. Parser fills the
 * inherited audit fields, IsActive, ParentContactId and Value from a DataReaderParserContext.
 * ListAsync passes that Parser and the table to LegacyParser.ListAsync. ToString and PrintMembers
 * build the text form starting with the schema table name.
 */
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FileMakerPro.Legacy;

/// <seealso cref="AuditRecord" />
internal record Claim : AuditRecord
{
    public required bool IsActive { get; init; }
    public required string ParentContactId { get; init; }
    public required string Value { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);

    /// <summary>
    /// ParentContactId and Value are both read as strings through TryParseString with their Claims
    /// columns, so the parent contact is kept as text and is not resolved to a record here.
    /// </summary>
    static private Claim Parser(DataReaderParserContext Context) => new()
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

        ParentContactId =                       Context.TryParseString(Claims.ParentContactId)
        , Value =                               Context.TryParseString(Claims.Value)
        };

    static public IAsyncEnumerable<Claim> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) => LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Claims._.Table, Token);

    #region Record
    public override string ToString()
    {
        StringBuilder text = new();

        text.Append(Claims._.SchemaTable);
        text.Append(' ');
        text.Append('{');

        // PrintMembers always returns true, so a space always precedes the closing brace.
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
        // The fields print in the fixed order IsActive, ParentContactId, Value, each as an
        // anonymous object such as "{ Value = x }".
        builder.Append(new { ParentContactId });

        builder.Append(',').Append(' ');
        builder.Append(new { Value });

        return true;
    }
    #endregion Record
}
