/*
 * Reads contact phone numbers from the legacy database, each tied to its contact through
 * ContactId. ListAsync sorts the phone table by id and passes that SQL and Parser to
 * LegacyParser.ListAsync, and Parser fills one record from each row.
 */
using System.Collections.Generic;
using System.Data;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.ProLaw.Legacy;
internal record ContactPhoneNumber : LegacyRecord<string>
{
    public required string ContactId { get; init; }
    public required string Number { get; init; }
    public required string Extension { get; init; }
    public required string Type { get; init; }
    public required bool IsMain { get; init; }
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Number);
    /// <summary>
    /// IsMain goes through TryParseBoolYN rather than a string parse, so it arrives as a bool
    /// instead of the raw column text.
    /// </summary>
    private static ContactPhoneNumber Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseString(L.Parsers.ContactPhoneNumber.Id, Safe: true),
        ContactId = Context.TryParseString(L.Parsers.ContactPhoneNumber.ContactId, Safe: true),
        Number = Context.TryParseString(L.Parsers.ContactPhoneNumber.Number, Safe: true),
        Extension = Context.TryParseString(L.Parsers.ContactPhoneNumber.Extension, Safe: true),
        Type = Context.TryParseString(L.Parsers.ContactPhoneNumber.Type, Safe: true),
        IsMain = Context.TryParseBoolYN(L.Parsers.ContactPhoneNumber.IsMain)
    };
    public static IAsyncEnumerable<ContactPhoneNumber> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The table is aliased with the parser's name so that the ORDER_BY column reference, built
        // from the same parser, resolves against that alias.
        string SQL = new SQLBuilder()
            .SELECT(L.Query.Select.ContactPhoneNumber().Select(L.Parsers.ContactPhoneNumber))
            .FROM($"{L.Query.Table.ContactPhoneNumber} AS {L.Parsers.ContactPhoneNumber}")
            .ORDER_BY($"{L.Parsers.ContactPhoneNumber}.{L.Parsers.ContactPhoneNumber.Id} ASC")
            .ToString();
        return LegacyParser.ListAsync<ContactPhoneNumber>(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
