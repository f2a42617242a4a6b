/*
 * Turns each distinct contact subject in the CONTACT table into a category record that uses the
 * subject text as both its key and its value; ListAsync hands the query and Parser to
 * LegacyParser.ListAsync.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FilePro.Legacy;

internal record ContactCategory : LegacyRecord<string>
{
    public required string Subject { get; init; }

    private static ContactCategory Parser(DataReaderParserContext Context)
    {
        // The ! only silences the nullable warning and adds no runtime check on the parsed value.
        string id = Context.TryParseString("CONTACT:SUBJECT", Fallback: true)!;

        return new()
        {
            Id = id,
            Subject = id
        };
    }

    public static IAsyncEnumerable<ContactCategory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // DISTINCT collapses repeated subjects into one row, so each Id appears once in the
        // result.
        string sql = "SELECT DISTINCT QUOTE ( CONTACT:SUBJECT ) CONTACT:SUBJECT FROM CONTACT ORDER BY CONTACT:SUBJECT";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
