/*
 * Builds a list of distinct contact category codes by reading the "category" column of the
 * contact_category_participating_contact table, one record per row. Rows whose code is blank are
 * dropped, and repeated codes are collapsed to one record.
 */
using System.Collections.Generic;
using System.Data;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy;
internal record ContactCategory : LegacyRecord<string>
{
    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }

    /// <summary>
    /// Maps the row's "category" value into Id, which is the only member this record sets.
    /// </summary>
    private static ContactCategory Parser(DataReaderParserContext Context)
    {
        return new ContactCategory
        {
            Id = Context.TryParseString("category", true)
        };
    }

    /// <summary>
    /// Returns a distinct list of contact categories.
    /// </summary>
    /// <param name="ConnectionString"></param>
    /// <param name="ConnectionType"></param>
    /// <param name="Token"></param>
    /// <returns></returns>
    public static IAsyncEnumerable<ContactCategory> ListAsync
        (string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
        )
    {
        const string Body = /*lang=sqlite*/
            """
            select
                "id",
                "category" as "category",
                "contact_rp_key" as contact_rp_key
            from
                "contact_category_participating_contact"
            """;

        // Blank codes are filtered out before Distinct, so an empty category never becomes an
        // entry; Distinct uses record equality, so rows "VIP", "VIP" and "" yield a single "VIP"
        // record.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Body, Token)
            .Where(x => x.Id.IsNotBlank())
            .Distinct();
    }
}
