/*
 * Streams non-retired contact categories from the legacy CONTACT_CATEGORIES table as
 * ContactCategory records. ListAsync hands its query and the private Parser to
 * LegacyParser.ListAsync, which calls Parser once per row.
 */
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.NorveVex.Legacy;

internal record ContactCategory : PicklistItem
{
    public override System.DisplayBuilder GetDebuggerDisplayBuilder (System.DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder);

    private static ContactCategory Parser(System.Data.DataReaderParserContext Context)
    {
        // Subject is trimmed, so values padded in the table come back without surrounding
        // whitespace.
        return new ContactCategory()
        {
            Id = Context.TryParseLong(a.ay.aka()),
            DisplayOrder = Context.TryParseLong(a.ay.akb()),
            Subject = Context.TryParseString(a.ay.akc(), TrimString: true),
        };
    }

    public static System.Collections.Generic.IAsyncEnumerable<ContactCategory> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // Retired = 0 drops retired categories, and NOLOCK lets the read go ahead without taking
        // shared locks.
        const string sql =
            """
            SELECT
                a.ContactCategoryID AS Id,
                a.Subject,
                a.DisplayOrder
            FROM
                [dbo].[CONTACT_CATEGORIES] AS a
            WITH (NOLOCK)
            WHERE
                (a.Retired = 0)
            """;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
