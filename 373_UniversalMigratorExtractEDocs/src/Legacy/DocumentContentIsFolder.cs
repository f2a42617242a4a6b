/*
 * Streams the document rows whose delete flag has its lowest bit set, ordered by id. For each row
 * it keeps only the id and document number, even though the query selects path, name and category
 * columns too.
 */
using System.Runtime.CompilerServices;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;



namespace UniversalMigrator.Extract.EDocs.Legacy;

internal record DocumentContentIsFolder : LegacyRecord<long>
{
    public required long DocNumber { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder? Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(DocNumber);
    }
    static DocumentContentIsFolder Parser(System.Data.DataReaderParserContext Context)
    {
        return new DocumentContentIsFolder
        {
            Id = Context.TryParseSystemId(Document_Content.ENTITY_ID),
            DocNumber = Context.TryParseLong(Document_Content.DOC_NUMBER)
        };
    }

    /// <summary>
    /// The bitwise test keeps rows whose flag has bit 0 set, so a flag of 3 matches and 2 does not.
    /// LIKE '%' matches any non-null name, so rows with a NULL name are dropped.
    /// </summary>
    const string SqlIsFolder =
$"""
SELECT
    D.ID DOCUMENT_CONTENT_ID,
    D.DOC_NUMBER,
    D.PATH_PART1,
    D.PATH_PART2,
    D.NAME DOC_NAME,
    D.DOCUMENT_CATEGORY_ID
FROM DOC_DOCUMENT D
WHERE D.DELETE_FLAG & 1 = 1
AND D.NAME LIKE '%'
ORDER BY D.ID
""";

    /// <summary>
    /// Takes no filter argument and runs the same fixed query over the whole table each time.
    /// </summary>
    public static IAsyncEnumerable<DocumentContentIsFolder> ListAsync(
            string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SqlIsFolder, Token);
    }

}
