/*
 * Reads rows of the Documents_Files_Versions_Paths table whose Path_Archive_Status equals 2 into
 * immutable records keyed by the pair of document number and version id. Both ListAsync overloads
 * pass a SQL string and the private Parser to LegacyParser.ListAsync, which builds one record per
 * row through Parser; the first overload narrows the query to one document number.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.EDocs.Legacy;

internal record DocumentFileVersionPath : LegacyRecord<(long DocNumber, long VersionId)>
{
    public required long DocNumber { get; init; }

    public required long VersionId { get; init; }

    public required long Size { get; init; }

    public required string FileName { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Id.Add(VersionId).Data.Add(FileName);
    }

    /// <summary>
    /// The composite Id repeats DocNumber and VersionId, so the key and the separate properties
    /// always agree; only the path column is mandatory, because it is read with throwOnMissing set
    /// to true.
    /// </summary>
    private static DocumentFileVersionPath Parser(DataReaderParserContext Context)
    {
        long DocNumber = Context.TryParseLong(KnownColumnNames.DocNumber);
        long VersionId = Context.TryParseLong(KnownColumnNames.VersionId);
        return new DocumentFileVersionPath
        {
            Id = (DocNumber, VersionId),
            DocNumber = DocNumber,
            VersionId = VersionId,
            Size = Context.TryParseLong(KnownColumnNames.FileSize),
            FileName = Context.TryParseString(KnownColumnNames.Path, throwOnMissing: true)
        };
    }

    public static IAsyncEnumerable<DocumentFileVersionPath> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, long DocNumber, CancellationToken Token = default)
    {
        // DocNumber is a long, so the interpolated text is a plain number; for example, 42 gives
        // "[Doc_Number] = 42".
        string Sql = $"SELECT * FROM [Documents_Files_Versions_Paths] WHERE [Path_Archive_Status] = 2 AND [Doc_Number] = {DocNumber}";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token);
    }

    /// <summary>
    /// Same archive status filter as the overload above, but across all documents.
    /// </summary>
    public static IAsyncEnumerable<DocumentFileVersionPath> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, "SELECT * FROM [Documents_Files_Versions_Paths] WHERE [Path_Archive_Status] = 2", Token);
    }
}
