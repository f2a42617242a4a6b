/*
 * Lists clients from the CustomerContacts table of a legacy database, each a string-keyed record
 * linking to a contact through ContactId, via LegacyParser.ListAsync with the query and Parser
 * below.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.WelnoVo.Legacy;

internal record Client : LegacyRecord<string>
{
    public required string ContactId { get; init; }

    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
    {
        // ContactId is appended after the base display as a labelled expression rather than as
        // plain data.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Postfix.AddExpression(ContactId, nameof(ContactId));
    }

    #region Generated Code (RecordsBuilder V1.6)

    private static Client Parser(DataReaderParserContext Context)
    {
        return new Client
        {
            Id = Context.TryParseString("Id"),
            ContactId = Context.TryParseString("ContactId"),
        };
    }

    public static IAsyncEnumerable<Client> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Id uses the same case- and accent-insensitive collation and ordering as the other legacy
        // queries.
        const string Query = """
            SELECT
                Id COLLATE SQL_Latin1_General_CP850_CI_AI Id,
                ContactId
            FROM CustomerContacts
            ORDER BY Id
            """;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }

    #endregion

}
