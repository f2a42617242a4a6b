/*
 * Maps rows of a legacy contact source into immutable Contact records that also carry the audit
 * fields of AuditRecord<long>. ListAsync passes the static Parser and a query name to
 * LegacyParser.ListAsync, which returns the records as an async stream. Parser reads each column
 * by name through the shared DataReaderParserContext.
 */
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PracticeEvolve.Legacy;

internal record Contact : AuditRecord<long>
{
    public required long EntityId { get; init; }

    public required string Subject { get; init; }

    public required string Value { get; init; }

    public required bool IsPrimary { get; init; }

    /// <summary>
    /// Adds Subject as the name and Value as the value to the base debugger display, so a contact
    /// shows as a labelled pair.
    /// </summary>
    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
                    .Data
                    .AddNameValue(Subject, Value);
    }

    /// <summary>
    /// Reads one row by column name. The audit fields use dedicated context helpers rather than the
    /// generic TryParse calls, and the unique id comes from the Hashkeyup column.
    /// </summary>
    private static Contact Parser(DataReaderParserContext Context) =>
        new Contact
        {
            Id = Context.TryParseLong("Id"),
            EntityId = Context.TryParseLong("EntityId"),
            Subject = Context.TryParseString("Subject"),
            Value = Context.TryParseString("Value"),
            IsPrimary = Context.ParseBool("IsPrimary"),
            UniqueId = Context.UniqueId("Hashkeyup"),
            Created_At = Context.CreatedOn("CreatedOn"),
            Updated_At = Context.LastUpdatedOn("LastUpdatedOn"),
            Created_By_UserName = Context.CreatedBy("CreatedBy"),
            Updated_By_UserName = Context.LastUpdatedBy("LastUpdatedBy")
        };

    public static IAsyncEnumerable<Contact> ListAsync(string ConnectionString,
                                                      DatabaseConnectionType ConnectionType,
                                                      CancellationToken Token = default)
    {
        // nameof yields the literal "Contact", so renaming this record also changes the query text
        // passed to LegacyParser.
        var sqlText = nameof(Contact);

        return LegacyParser.ListAsync(ConnectionString,
                                      ConnectionType,
                                      Parser,
                                      sqlText,
                                      Token);
    }
}
