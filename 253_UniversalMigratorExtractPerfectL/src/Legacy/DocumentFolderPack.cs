using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

using Columns = ColumnDefinitions.DocumentFolderPack;

/// <summary>
/// The set of folders kept for one matter, named by its code.
/// </summary>
internal record DocumentFolderPack : LegacyRecord<long>, IHasMatter, IHasClient
{
    public required string ClientCode { get; init; }
    public required string MatterCode { get; init; }
    public required string DocumentFolderPackCode { get; init; }
    public required string Subject { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

    private static DocumentFolderPack Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong(Columns.FolderPackID),
        ClientCode = Context.ClientCode(Columns.ClientCode),
        MatterCode = Context.MatterCode(Columns.MatterCode),
        DocumentFolderPackCode = Context.TryParseString(Columns.FolderPackCode, true),
        Subject = Context.TryParseString(Columns.FolderPackName, true),
    };

    /// <summary>
    /// Lists every row; the query comes from the column table so that its columns match the names
    /// the parser reads.
    /// </summary>
    public static IAsyncEnumerable<DocumentFolderPack> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        => LegacyParser.ListAsync<DocumentFolderPack>(ConnectionString, ConnectionType, Parser, Columns._listAsync_sql, Token);
}
