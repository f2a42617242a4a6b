/*
 * Reads rows of the ActivityLetters table into ActivityLetter records and formats them as text.
 * Parser fills the inherited audit fields, IsActive, Type and Notes from a
 * DataReaderParserContext, and ListAsync hands that Parser and the table to
 * LegacyParser.ListAsync. The debugger display adds Type to the base display. ToString prints the
 * schema table name followed by the members that PrintMembers writes.
 */
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FileMakerPro.Legacy;

/// <seealso cref="AuditRecord" />
internal record ActivityLetter : AuditRecord
{
    public required bool IsActive { get; init; }
    public required string Type { get; init; }
    public required string Notes { get; init; }

    /// <summary>
    /// Appends the Type value to the Type part of the inherited debugger display and leaves the
    /// rest of the base display as it is.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type);

    static private ActivityLetter Parser(DataReaderParserContext Context) => new()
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

        Type =                                  Context.TryParseString(ActivityLetters.Type)
        , Notes =                               Context.Notes()
        };

    static public IAsyncEnumerable<ActivityLetter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) => LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, ActivityLetters._.Table, Token);

    #region Record
    public override string ToString()
    {
        StringBuilder text = new();

        text.Append(ActivityLetters._.SchemaTable);
        text.Append(' ');
        text.Append('{');

        if (PrintMembers(text))
            text.Append(' ');

        text.Append('}');

        return text.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // Base members print first. The separator is added only when the base wrote something, so
        // the output never begins with a stray comma.
        if (base.PrintMembers(builder))
            builder.Append(',').Append(' ');

        // Each value is wrapped in an anonymous object, whose ToString gives the name and value
        // together. For example, a Type of "Invoice" prints as "{ Type = Invoice }", so the tail
        // reads ", { IsActive = True }, { Type = Invoice }, { Notes = ... } }".
        builder.Append(new { IsActive });

        builder.Append(',').Append(' ');
        builder.Append(new { Type });

        builder.Append(',').Append(' ');
        builder.Append(new { Notes });

        return true;
    }
    #endregion Record
}
