/*
 * Loads the contact category lookup from dbo.Ledger_Contact_Category as ContactCategory records,
 * each a key and a Subject, through LegacyParser.ListAsync with the private Parser.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Omega.Legacy;

internal record ContactCategory : LegacyRecord<long>
{
    public required string Subject { get; init; }
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data
            .Add(Subject);
    private static ContactCategory Parser(DataReaderParserContext Context)
        => new() {
                Id = Context.TryParseLong("ContactCategoryId"),
                Subject = Context.TryParseString("Subject")
            };
    public static IAsyncEnumerable<ContactCategory> ListAsync(string ConnectionString,
                                                              DatabaseConnectionType ConnectionType,
                                                              CancellationToken Token = default)
    {
        // The whole table is returned, with no filter and no ORDER BY.
        const string CommandText = """
                                SELECT [ContactCategoryId], [Subject]
                                  FROM [dbo].[Ledger_Contact_Category]
                                """;
        return LegacyParser.ListAsync(ConnectionString,
                         ConnectionType,
                         Parser,
                         CommandText,
                         Token);
    }
}
