using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

using Columns = ColumnDefinitions.DocumentFolder;

/// <summary>
/// One folder of a folder pack; ParentId points at the folder above it, none at a top folder.
/// </summary>
internal record DocumentFolder : LegacyRecord<long>
{
    public required long? ParentId { get; init; }
    public required string Name { get; init; }
    public required string DocumentFolderPackCode { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);

    private static DocumentFolder Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong(Columns.FolderID),
        ParentId = Context.TryParseLong(Columns.ParentFolderID),
        Name = Context.TryParseString(Columns.FolderName, true),
        DocumentFolderPackCode = Context.TryParseString(Columns.FolderPackCode, true),
    };

    /// <summary>
    /// Lists every row; the query comes from the column table so that its columns match the names
    /// the parser reads.
    /// </summary>
    public static IAsyncEnumerable<DocumentFolder> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        => LegacyParser.ListAsync<DocumentFolder>(ConnectionString, ConnectionType, Parser, Columns._listAsync_sql, Token);
}
