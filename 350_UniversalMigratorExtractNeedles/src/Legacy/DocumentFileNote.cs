/*
 * Reads the NOTES of ITEMDOCS rows into DocumentFileNote records, handing the query and Parser to
 * LegacyParser.ListAsync, which feeds each row to Parser.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Needles.Legacy;

internal record DocumentFileNote : LegacyRecord<long>, IEquatable<DocumentFileNote>
{
    public required long DocumentId { get; init; }

    public required string Note { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }

    private static DocumentFileNote Parser(DataReaderParserContext Context)
    {
        // Id and DocumentId both come from ITEM_ID alone, unlike DocumentFile's (ITEM_ID, LOCN_ID)
        // key, so two rows for one item at different locations yield notes with equal Ids.
        return new()
        {
            Id = Context.TryParseLong("ITEM_ID"),
            DocumentId = Context.TryParseLong("ITEM_ID"),
            Note = Context.TryParseString("NOTES", TransformSpace: true) !,
        };
    }

    public static IAsyncEnumerable<DocumentFileNote> ListAsync
    (
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
    )
    {
        // Rows whose NOTES is NULL are dropped by the database, before Parser ever sees them.
        string sql =
            """
            SELECT
                ITEM_ID,
                NOTES
            FROM
                ITEMDOCS
            WHERE
                NOTES is not null
            """;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
