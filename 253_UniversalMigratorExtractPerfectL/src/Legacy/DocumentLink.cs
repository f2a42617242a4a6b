using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

using Columns = ColumnDefinitions.DocumentLink;

/// <summary>
/// Files a document under a folder; one document may stand in several folders.
/// </summary>
internal record DocumentLink : LegacyRecord<long>
{
    public required string DocumentId { get; init; }
    public required long DocumentFolderId { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(DocumentId);

    private static DocumentLink Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong(Columns.LinkID),
        DocumentId = Context.TryParseString(Columns.DocumentID, true),
        DocumentFolderId = Context.TryParseLong(Columns.FolderID),
    };

    /// <summary>
    /// Lists every row; the query comes from the column table so that its columns match the names
    /// the parser reads.
    /// </summary>
    public static IAsyncEnumerable<DocumentLink> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        => LegacyParser.ListAsync<DocumentLink>(ConnectionString, ConnectionType, Parser, Columns._listAsync_sql, Token);
}
