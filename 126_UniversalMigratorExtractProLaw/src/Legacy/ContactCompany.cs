/*
 * Reads company contacts from the legacy database as records holding an id and a name. ListAsync
 * builds a SELECT over the company table, sorted by id. It hands that SQL together with Parser to
 * LegacyParser.ListAsync, which yields the records, and Parser maps each row's columns onto a new
 * record.
 */
using System.Collections.Generic;
using System.Data;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.ProLaw.Legacy;
internal record ContactCompany : LegacyRecord<string>
{
    public required string Name { get; init; }
    /// <summary>
    /// The debugger display shows the base record's output followed by Name.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
    private static ContactCompany Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseString(L.Parsers.ClientCalc.Id, Safe: true),
        Name = Context.TryParseString(L.Parsers.ContactCompany.Name, Safe: true)
    };
    public static IAsyncEnumerable<ContactCompany> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string SQL = new SQLBuilder()
            .SELECT(L.Query.Select.ContactCompany().Select(L.Parsers.ContactCompany))
            .FROM($"{L.Query.Table.ContactCompany} AS {L.Parsers.ContactCompany}")
            .ORDER_BY($"{L.Parsers.ContactCompany}.{L.Parsers.ContactCompany.Id} ASC")
            .ToString();
        return LegacyParser.ListAsync<ContactCompany>(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
