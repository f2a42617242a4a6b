/*
 * Reads custom picklist items from the legacy database, each with a type, subject text and display
 * order. ListAsync selects the item table sorted by id and passes the SQL and Parser to
 * LegacyParser.ListAsync, which yields one record per row as mapped by Parser.
 */
using System.Collections.Generic;
using System.Data;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.ProLaw.Legacy;
internal record CustomPicklistItem : LegacyRecord<string>
{
    public required string Type { get; init; }
    public required string Subject { get; init; }
    public required long DisplayOrder { get; init; }
    /// <summary>
    /// The debugger display adds Type as the type part and Subject as the data part.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type).Data.Add(Subject);
    private static CustomPicklistItem Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseString(L.Parsers.CustomPicklistItem.Id, Safe: true),
        Type = Context.TryParseString(L.Parsers.CustomPicklist.Type, Safe: true),
        Subject = Context.TryParseString(L.Parsers.CustomPicklistItem.Subject, Safe: true),
        DisplayOrder = Context.TryParseLong(L.Parsers.CustomPicklistItem.DisplayOrder)
    };
    public static IAsyncEnumerable<CustomPicklistItem> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string SQL = new SQLBuilder()
            .SELECT(L.Query.Select.CustomPicklistItem().Select(L.Parsers.CustomPicklistItem))
            .FROM($"{L.Query.Table.CustomPicklistItem} AS {L.Parsers.CustomPicklistItem}")
            .ORDER_BY($"{L.Parsers.CustomPicklistItem}.{L.Parsers.CustomPicklistItem.Id} ASC")
            .ToString();
        return LegacyParser.ListAsync<CustomPicklistItem>(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
