/*
 * Streams non-retired custom picklists from the legacy CUSTOM_PICKLISTS table as
 * CustomPicklistLabel records holding only the picklist id and its trimmed Subject, read through
 * LegacyParser.ListAsync with the private Parser.
 */
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.NorveVex.Legacy;

internal record CustomPicklistLabel : LegacyRecord<long>
{
    required public string Subject { get; init; }

    /// <summary>
    /// Appends Subject to the base display.
    /// </summary>
    public override System.DisplayBuilder GetDebuggerDisplayBuilder (System.DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(this.Subject);

    private static CustomPicklistLabel Parser(System.Data.DataReaderParserContext Context)
    {
        return new CustomPicklistLabel()
        {
            Id = Context.TryParseLong(a.ay.ua()),
            Subject = Context.TryParseString(a.ay.afq(), TrimString: true),
        };
    }

    public static System.Collections.Generic.IAsyncEnumerable<CustomPicklistLabel> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // Id is CustomPicklistID, a column name CUSTOM_PICKLIST_ITEMS also carries. The sort uses
        // ContactCategoryID_FK, which is not selected, so picklists come grouped by that column
        // and then alphabetically by Subject.
        const string sql =
            """
            SELECT
                a.CustomPicklistID AS Id,
                a.Subject
            FROM
                [dbo].[CUSTOM_PICKLISTS] AS a
            WITH (NOLOCK)
            WHERE
                (a.Retired = 0)
            ORDER BY
                a.ContactCategoryID_FK,
                a.Subject
            """;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
