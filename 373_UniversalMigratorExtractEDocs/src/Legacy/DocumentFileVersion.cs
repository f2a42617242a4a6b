/*
 * Maps rows of the legacy file-version table into records and streams them either for one document
 * number or for all documents. Parser reads each row through the Document_FileVersion column
 * constants, trims text, and maps the status code through DocumentContentStatuses.Parse. Both
 * ListAsync overloads append the not-deleted filter to the shared select fragment and pass the SQL
 * with Parser to LegacyParser.ListAsync.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

using UniversalMigrator.Extract.EDocs.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;



namespace UniversalMigrator.Extract.EDocs.Legacy;

internal partial record DocumentFileVersion : LegacyRecord<long>
{
    public required long DocNumber { get; init; }
    public required long Version { get; init; }
    /// <summary>
    /// Parser filters out a blank trimmed value or the literal N/A before Coalesce, so a column
    /// holding " N/A " is treated like an empty one.
    /// </summary>
    public required string SubVersion { get; init; }
    public required string ReferenceCode { get; init; }
    public required string Comment { get; init; }
    public required DocumentContentStatus Status { get; init; }
    public required long? AuthorId { get; init; }
    public required long? TypistId { get; init; }
    public required DateTime Updated_At_Local { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder? Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(ReferenceCode);
    }
    /// <summary>
    /// Called once per reader row; AuthorId and TypistId pass through DefaultIsNull(0) the same way
    /// as in the document record.
    /// </summary>
    static DocumentFileVersion Parser(System.Data.DataReaderParserContext Context)
    {
        return new DocumentFileVersion
        {
            Id = Context.TryParseLong(Document_FileVersion.ENTITY_ID),
            DocNumber = Context.TryParseLong(Document_FileVersion.DOC_NUMBER),
            Version = Context.TryParseLong(Document_FileVersion.VERSION),
            SubVersion =
            new[] { Context.TryParseString(Document_FileVersion.SUB_VERSION, TrimInput: true) }
                .WhereIsNotBlank()
                .Where(x => x != "N/A")
                .Coalesce(),
            ReferenceCode = Context.TryParseString(Document_FileVersion.REFERENCE_CODE, TrimInput: true),
            Comment = Context.TryParseString(Document_FileVersion.COMMENT, TrimInput: true),
            Status = DocumentContentStatuses.Parse(Context.TryParseLong(Document_Content.STATUS)),
            AuthorId = Context.TryParseLong(Document_FileVersion.AUTHOR_ID).DefaultIsNull(0),
            TypistId = Context.TryParseLong(Document_FileVersion.TYPIST_ID).DefaultIsNull(0),
            Updated_At_Local = Context.TryParseDateTime(Document_FileVersion.UPDATED_DATE_LOCAL, Document_FileVersion.UPDATED_TIME_LOCAL)
        };
    }



    /// <summary>
    /// The document number is formatted directly into the SQL, and this overload adds no ORDER BY.
    /// </summary>
    public static IAsyncEnumerable<DocumentFileVersion> ListAsync(
        string ConnectionString, DatabaseConnectionType ConnectionType, long DocNumber, CancellationToken Token = default)
    {
        string SqlCommand = $"""
            {Parser_SelectFileVersion}
            WHERE V.DOC_NUMBER = {DocNumber}
            {FileVersion_NOTDELETED}
            """;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SqlCommand, Token);
    }

    /// <summary>
    /// Ordering by document number, then version, makes every version of one document arrive
    /// together in ascending order, for example (7,1), (7,2), (8,1).
    /// </summary>
    public static IAsyncEnumerable<DocumentFileVersion> ListAsync(
        string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string SqlCommand = $"""
            {Parser_SelectFileVersion}
            WHERE 1 = 1
            {FileVersion_NOTDELETED}
            ORDER BY V.DOC_NUMBER, V.VERSION
            """;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SqlCommand, Token);
    }
}
