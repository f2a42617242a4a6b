/*
 * Reads contact postal addresses from the legacy database, keeping only those tied to a person or
 * company contact. ListAsync joins the address table to a union of both contact tables, sorts by
 * address id and passes the SQL with Parser to LegacyParser.ListAsync. Parser turns each row into
 * a record whose free-text address becomes separate lines.
 */
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using System.Data;
using System.Collections.Immutable;
namespace UniversalMigrator.Extract.ProLaw.Legacy;
internal record ContactPostalAddress : LegacyRecord<string>
{
    public required string ContactId { get; init; }
    public required string City { get; init; }
    public required string State { get; init; }
    public required bool IsMailing { get; init; }
    public required string Zip { get; init; }
    public required string Country { get; init; }
    public required ImmutableArray<string> Lines { get; init; }
    public required string Type { get; init; }
    /// <summary>
    /// FirstOrDefault yields null when Lines is empty, so in that case null is passed to the
    /// display data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Lines.FirstOrDefault());
    }
    private static ContactPostalAddress Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseString(L.Parsers.ContactPostalAddress.Id, Safe: true),
        ContactId = Context.TryParseString(L.Parsers.ContactPostalAddress.ContactId, Safe: true),
        IsMailing = Context.TryParseBoolYN(L.Parsers.ContactPostalAddress.IsMailing),
        City = Context.TryParseString(L.Parsers.ContactPostalAddress.City, Safe: true),
        State = Context.TryParseString(L.Parsers.ContactPostalAddress.State, Safe: true),
        Zip = Context.TryParseString(L.Parsers.ContactPostalAddress.Zip, Safe: true),
        Country = Context.TryParseString(L.Parsers.ContactPostalAddress.Country, Safe: true),
        Lines = [..Context.TryParseString(L.Parsers.ContactPostalAddress.Address, Safe: true)
            .SplitLine(StringSplitOptions.RemoveEmptyEntries)
            .WhereIsNotBlank()],
        Type = Context.TryParseString(L.Parsers.ContactPostalAddress.AddressType, Safe: true)
    };
    public static IAsyncEnumerable<ContactPostalAddress> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string SQL = new SQLBuilder()
            .SELECT(L.Query.Select.ContactPostalAddress().Select(L.Parsers.ContactPostalAddress))
            .FROM($"{L.Query.Table.ContactPostalAddress} AS {L.Parsers.ContactPostalAddress}")
            .INNER_JOIN($"(SELECT id AS ContactId, pk_id, fk_id, '' AS State FROM {L.Table.PersonContact}" +
                $" UNION" +
                $" SELECT id AS ContactId, pk_id, fk_id, isnull(State, '') AS State FROM {L.Table.CompanyContact})" +
                $" AS {L.Table.ContactId}" +
                $" ON {L.Parsers.ContactPostalAddress}.{L.Parsers.ContactPostalAddress.ContactId} = {L.Table.ContactId}.{L.Table.ContactId.pk_id}")
            .ORDER_BY($"{L.Parsers.ContactPostalAddress}.{L.Parsers.ContactPostalAddress.Id} ASC")
            .ToString();
        return LegacyParser.ListAsync<ContactPostalAddress>(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
