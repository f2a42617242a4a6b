/*
 * Maps rows of the legacy document table into immutable records and streams them either for one
 * matter or for every matter. Parser turns each reader row into a DocumentContent by reading
 * columns through the Document_Content name constants, trimming the text columns and joining the
 * split date and time columns. Both ListAsync overloads build SQL text from the shared select
 * fragment and the not-deleted filter. They then pass that text and Parser to
 * LegacyParser.ListAsync, whose async sequence they return.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;



namespace UniversalMigrator.Extract.EDocs.Legacy;

internal partial record DocumentContent : LegacyRecord<long>
{
    public required long DocNumber { get; init; }
    public required string Name { get; init; }
    public required DocumentContentStatus Status { get; init; }
    /// <summary>
    /// The parser runs the raw author, editor and typist values through DefaultIsNull(0), so these
    /// three ids are nullable, unlike the category, file type and matter ids, which keep the parsed
    /// value.
    /// </summary>
    public required long? AuthorId { get; init; }
    public required long? EditorId { get; init; }
    public required long? TypistId { get; init; }
    public required long DocumentCategoryId { get; init; }
    public required long FileTypeId { get; init; }
    public required string Comment { get; init; }
    /// <summary>
    /// Each timestamp is built from a separate date column and time column by a two-argument
    /// TryParseDateTime call.
    /// </summary>
    public required DateTime Created_At_Local { get; init; }
    public required DateTime Updated_At_Local { get; init; }
    public required string PathPart1 { get; init; }
    public required string PathPart2 { get; init; }
    public required long MatterId { get; init; }

    /// <summary>
    /// Adds the document name to the base debugger display, after whatever the base builder already
    /// holds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder? Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name);
    }
    /// <summary>
    /// Handed to LegacyParser as a delegate and called once per row; Status goes through
    /// DocumentContentStatuses.Parse, so an unlisted code becomes Unknown instead of failing.
    /// </summary>
    static DocumentContent Parser(System.Data.DataReaderParserContext Context)
    {
        return new DocumentContent
        {
            Id = Context.TryParseSystemId(Document_Content.ENTITY_ID),
            DocNumber = Context.TryParseLong(Document_Content.DOC_NUMBER),
            Name = Context.TryParseString(Document_Content.NAME, TrimInput: true),
            Status = DocumentContentStatuses.Parse(Context.TryParseLong(Document_Content.STATUS)),
            AuthorId = Context.TryParseLong(Document_Content.AUTHOR_ID).DefaultIsNull(0),
            EditorId = Context.TryParseLong(Document_Content.EDITOR_ID).DefaultIsNull(0),
            TypistId = Context.TryParseLong(Document_Content.TYPIST_ID).DefaultIsNull(0),
            DocumentCategoryId = Context.TryParseLong(Document_Content.DOCUMENT_CATEGORY_ID),
            FileTypeId = Context.TryParseLong(Document_Content.FILE_TYPE_ID),
            MatterId = Context.TryParseLong(Document_Content.MATTER_ID),
            Comment = Context.TryParseString(Document_Content.COMMENT, TrimInput: true),
            PathPart1 = Context.TryParseString(Document_Content.PATH_PART1, TrimInput: true),
            PathPart2 = Context.TryParseString(Document_Content.PATH_PART2, TrimInput: true),
            Created_At_Local = Context.TryParseDateTime(Document_Content.CREATED_DATE_LOCAL, Document_Content.CREATED_TIME_LOCAL),
            Updated_At_Local = Context.TryParseDateTime(Document_Content.UPDATED_DATE_LOCAL, Document_Content.UPDATED_TIME_LOCAL)
        };
    }



    /// <summary>
    /// The matter number is formatted straight into the SQL text, so MatterId 42 produces WHERE
    /// D.MATTER_ID = 42 ahead of the not-deleted filter.
    /// </summary>
    public static IAsyncEnumerable<DocumentContent> ListAsync(
         string ConnectionString, DatabaseConnectionType ConnectionType, long MatterId, CancellationToken Token = default)
    {
        string SqlCommand = $"""
            {Parser_SelectDocContent}
            WHERE D.MATTER_ID = {MatterId}
            {Document_NOTDELETED}
            """;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SqlCommand, Token);
    }

    /// <summary>
    /// Lists documents from all matters, with no ORDER BY, so rows arrive in whatever order the
    /// database returns them.
    /// </summary>
    public static IAsyncEnumerable<DocumentContent> ListAsync(
        string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string SqlCommand = $"""
            {Parser_SelectDocContent}
            WHERE 1 = 1
            {Document_NOTDELETED}
            """;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SqlCommand, Token);
    }
}
