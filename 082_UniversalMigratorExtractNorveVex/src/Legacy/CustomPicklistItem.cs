/*
 * Streams non-retired entries of the legacy CUSTOM_PICKLIST_ITEMS table as CustomPicklistItem
 * records, each carrying the id of the picklist it belongs to. ListAsync passes its query and
 * Parser to LegacyParser.ListAsync, which builds one record per row.
 */
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.NorveVex.Legacy;

internal record CustomPicklistItem : LegacyRecord<long>
{
    required public long CustomPicklistId { get; init; }
    required public string Subject { get; init; }

    /// <summary>
    /// Appends Subject to the base display so entries can be told apart in the debugger.
    /// </summary>
    public override System.DisplayBuilder GetDebuggerDisplayBuilder (System.DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(this.Subject);

    private static CustomPicklistItem Parser(System.Data.DataReaderParserContext Context)
    {
        return new CustomPicklistItem()
        {
            Id = Context.TryParseLong(a.ay.ua()),
            CustomPicklistId = Context.TryParseLong(a.ay.afm()),
            Subject = Context.TryParseString(a.ay.afn(), TrimString: true),
        };
    }

    public static System.Collections.Generic.IAsyncEnumerable<CustomPicklistItem> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // Rows are sorted by picklist and then by item id, so all items of one picklist arrive
        // together; for example, picklist 3 items 10 and 12 come before picklist 4 item 11.
        const string sql =
            """
            SELECT
                a.CustomPicklistItemID AS Id,
                a.CustomPicklistID AS CustomPicklistID,
                a.Subject
            FROM
                [dbo].[CUSTOM_PICKLIST_ITEMS] AS a
            WITH (NOLOCK)
            WHERE
                (a.Retired = 0)
            ORDER BY
                a.CustomPicklistID,
                a.CustomPicklistItemID
            """;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
