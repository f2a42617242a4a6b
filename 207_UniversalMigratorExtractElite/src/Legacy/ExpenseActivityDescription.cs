/*
 * Turns the description lines of expense activities into EntryDescription records. ListAsync
 * passes the column list and Parser to LegacyParser.ListAsync. Parser maps the columns by
 * position, so source column names need not match property names.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Storage;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Elite.Legacy;

internal record ExpenseActivityDescription
: EntryDescription
{
    /// <summary>
    /// ExpenseActivityDescriptionId becomes Id, ExpenseActivityId becomes ParentId, then
    /// DisplayOrder and Description follow at ordinals 2 and 3.
    /// </summary>
    private static ExpenseActivityDescription Parser(DataReaderParserContext Context)
    {
        return new()
        {
            Id = Context.TryParseLong(0),
            ParentId = Context.TryParseLong(1),
            DisplayOrder = Context.TryParseLong(2),
            Description = Context.TryParseString(3, @default: true)
        };
    }

    public static IAsyncEnumerable<ExpenseActivityDescription> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var Schema =
            """
            [ExpenseActivityDescriptionId],
            [ExpenseActivityId],
            [DisplayOrder],
            [Description]
            """;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Schema, Token);
    }
}
