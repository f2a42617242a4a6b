/*
 * Reads rows from the annotation table into immutable records. ListAsync selects every column and
 * passes the private Parser to LegacyParser, which calls it for each row through a
 * DataReaderParserContext. Parser reads the comments and type columns only when the result set has
 * them, and reads every other column unconditionally. The partial record at the end holds the
 * table and column names that both the SQL and Parser depend on.
 */
namespace UniversalMigrator.Extract.Dorbevio.Legacy;

/// <summary>
/// Represents an annotation on a document page
/// </summary>
internal partial record Annotation :
    LegacyRecord<long> {
    /// <summary>
    /// Parser fills only DocumentId and PageId, from the document_id and page_id columns.
    /// </summary>
    public required DocumentFilePage DocumentPage { get; init; }
    public required string Content { get; init; }
    /// <remarks>
    /// Not null, but blank if empty
    /// </remarks>
    public required string Comments { get; init; }
    /// <summary>
    /// The four position values are read with TryParseInt from pos_top, pos_left, pos_height and
    /// pos_width respectively.
    /// </summary>
    public required int Position_Top { get; init; }
    public required int Position_Left { get; init; }
    public required int Position_Height { get; init; }
    public required int Position_Width { get; init; }
    /// <remarks>
    /// Not null, but 0 if empty
    /// </remarks>
    public required long Color { get; init; }
    /// <summary>
    /// True when the value read from the column named by IsRedactionColumn is nonzero, so 1 gives
    /// true and 0 gives false.
    /// </summary>
    public required bool IsRedaction { get; init; }
    /// <remarks>
    /// Not null, but 0 if empty
    /// </remarks>
    public required long Type { get; init; }
    public required DateTime Created_At { get; init; }
    public required string Created_By { get; init; }
    public required DateTime Updated_At { get; init; }

    /// <summary>
    /// Appends Content to the base display data, so a debugger view of an annotation shows its
    /// text.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Content);

    private static Annotation Parser(DataReaderParserContext Context) {
        // These defaults stay in place when the result set lacks the comments or type column, so
        // Parser still works against tables that lack those columns.
        var comments = LegacyConstants.EmptyString;
        var type = 0L;
        if (Context.ColumnNames.Contains(CommentsColumn))
            comments = Context.TryParseString(CommentsColumn);
        if (Context.ColumnNames.Contains(TypeColumn))
            type = Context.TryParseLong(TypeColumn);
        var documentPage = new DocumentFilePage {
            DocumentId = Context.TryParseLong(DocumentColumn),
            PageId = Context.TryParseLong(PageColumn)
        };
        return new Annotation {
            Id = Context.TryParseLong(IdColumn),
            DocumentPage = documentPage,
            Created_At = Context.TryParseDateTime(CreatedAtColumn),
            Created_By = Context.TryParseString(CreatedByColumn),
            Updated_At = Context.TryParseDateTime(UpdatedAtColumn),
            Content = Context.TryParseString(ContentColumn),
            Comments = comments,
            Position_Top = Context.TryParseInt(Position_TopColumn),
            Position_Left = Context.TryParseInt(Position_LeftColumn),
            Position_Height = Context.TryParseInt(Position_HeightColumn),
            Position_Width = Context.TryParseInt(Position_WidthColumn),
            Color = Context.TryParseLong(ColorColumn),
            IsRedaction = Context.TryParseLong(IsRedactionColumn) != 0,
            Type = type
        };
    }
    public static IAsyncEnumerable<Annotation> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) {
        // Selecting every column lets Parser look up the optional columns by name.
        var sql = $"SELECT * FROM {TableName}";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }

}
#region Table Properties
partial record Annotation {
    public const string TableName = "annotation";
    public const string IdColumn = RecordIdColumn;
    public const string DocumentColumn = "document_id";
    public const string PageColumn = "page_id";
    /// <summary>
    /// These aliases equal the shared base constants, so Parser, which reads CreatedAtColumn and
    /// similar names directly, hits the same columns.
    /// </summary>
    public const string Created_AtColumn = CreatedAtColumn;
    public const string Created_ByColumn = CreatedByColumn;
    public const string Updated_AtColumn = UpdatedAtColumn;
    public const string ContentColumn = "content";
    public const string CommentsColumn = "comments";
    public const string Position_TopColumn = "pos_top";
    public const string Position_LeftColumn = "pos_left";
    public const string Position_HeightColumn = "pos_height";
    public const string Position_WidthColumn = "pos_width";
    public const string ColorColumn = "color";
    public const string IsRedactionColumn = "signature";
    public const string TypeColumn = "type";
}
#endregion
