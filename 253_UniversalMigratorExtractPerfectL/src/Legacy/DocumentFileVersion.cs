using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

using Columns = ColumnDefinitions.DocumentFileVersion;

/// <summary>
/// One version of a document file; the first version's id is the file's own id, which every
/// version carries as ParentId.
/// </summary>
internal record DocumentFileVersion : LegacyRecord<string>
{
    public required string ParentId { get; init; }
    public required string DocumentFolder { get; init; }
    public required string DocumentFile { get; init; }
    public required long VersionNumber { get; init; }
    public required string DisplayName { get; init; }
    public required DateTime? OriginalDate { get; init; }
    public required long FolderId { get; init; }
    public required string? FileType { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(DisplayName).Postfix.AddExpression(VersionNumber, nameof(VersionNumber));

    /// <summary>
    /// The version with the highest number; none when the list is empty.
    /// </summary>
    public static DocumentFileVersion GetNewestVersion(IEnumerable<DocumentFileVersion> Versions) =>
        Versions.MaxBy(x => x.VersionNumber)!;

    /// <summary>
    /// The matter a version hangs under by its folder pack code alone. The row names no client or
    /// matter (the folder pack rows hold them), so none is known here and the folder agent's
    /// parent stands instead.
    /// </summary>
    public static string? GetMatterId(string DocumentFolder) => null;

    private static DocumentFileVersion Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseString(Columns.VersionID, true),
        ParentId = Context.TryParseString(Columns.DocumentID, true),
        DocumentFolder = Context.TryParseString(Columns.FolderPackCode, true),
        DocumentFile = Context.TryParseString(Columns.DocumentID, true),
        VersionNumber = Context.TryParseLong(Columns.VersionNumber),
        DisplayName = Context.TryParseString(Columns.DisplayName, true),
        OriginalDate = Context.TryParseDateTime(Columns.OriginalDate),
        FolderId = Context.TryParseLong(Columns.FolderID),
        FileType = Context.TryParseString(Columns.FileType, true),
    };

    /// <summary>
    /// Lists every row; the query comes from the column table so that its columns match the names
    /// the parser reads.
    /// </summary>
    public static IAsyncEnumerable<DocumentFileVersion> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        => LegacyParser.ListAsync<DocumentFileVersion>(ConnectionString, ConnectionType, Parser, Columns._listAsync_sql, Token);
}
