/*
 * Reads rows from the archive table into immutable records. ListAsync selects every column and
 * passes the private Parser to LegacyParser, which maps each row by name using the constants in
 * the partial record below.
 */
namespace UniversalMigrator.Extract.Dorbevio.Legacy;

/// <summary>
/// Represents a destination where documents can be archived
/// </summary>
internal partial record Archive :
    LegacyRecord<long> {
    public required long Type { get; init; }
    public required string Title { get; init; }
    public required string Comments { get; init; }
    public required string Path { get; init; }
    public required long FolderId { get; init; }
    /// <summary>
    /// Adds Title to the base debugger display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Title);
    /// <summary>
    /// Unlike the Annotation parser, this one has no optional columns, so every column here is read
    /// unconditionally. Id comes from the shared RecordIdColumn name through IdColumn.
    /// </summary>
    private static Archive Parser(DataReaderParserContext Context) => new() {
        Id = Context.TryParseLong(IdColumn),
        Type = Context.TryParseLong(TypeColumn),
        Title = Context.TryParseString(TitleColumn),
        Comments = Context.TryParseString(CommentsColumn),
        Path = Context.TryParseString(PathColumn),
        FolderId = Context.TryParseLong(FolderIDColumn)
    };
    public static IAsyncEnumerable<Archive> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) {
        var sql = $"SELECT * FROM {TableName}";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
#region Table Properties
partial record Archive {
    public const string TableName = "archive";
    public const string IdColumn = RecordIdColumn;
    public const string TypeColumn = "type";
    public const string TitleColumn = "title";
    public const string CommentsColumn = "comments";
    public const string PathColumn = "path";
    public const string FolderIDColumn = "folder_id";
}
#endregion
