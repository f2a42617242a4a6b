/*
 * Reads document rows from the legacy database as immutable DocumentFile records. ListAsync builds
 * a query over TableName that leaves out rows flagged as deleted. It passes that query, together
 * with the private Parser as the per-row mapper, to LegacyParser.ListAsync, which returns the
 * records as an async stream. Parser fills each property from a named column: text through
 * TryParseString, numbers through TryParseLong, the date and audit times from tick columns, and
 * user references through TryGetId.
 */
using Parsing = UniversalMigrator.Storage.Legacy.ParsingExtensions;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Jalravel.Legacy;

/// <summary>
/// Data model of Document MSSQL table
/// </summary>
internal partial record DocumentFile : LegacyRecord<long>
{
    #region In database
    public required string? Name { get; init; }

    public required string? Description { get; init; }

    public required DateTimeOffset? Date { get; init; }

    /// <summary>
    /// Binary blob version of the document
    /// </summary>
    public required long FsId { get; init; }

    /// <summary>
    /// The root object of the file storage path the document belongs to
    /// </summary>
    public required long RootObjectId { get; init; }

    /// <summary>
    /// The folder of the file storage path the document belongs to
    /// </summary>
    public required long FolderId { get; init; }

    public required long? AuthorId { get; init; }

    /// <summary>
    /// Owner of the document
    /// </summary>
    public required long? OwnerId { get; init; }

    public required bool IsDeleted { get; init; }
    #endregion


    #region Extra
    public required DateTimeOffset? Created_At { get; init; }
    public required DateTimeOffset? Updated_At { get; init; }
    public required long? Created_By { get; init; }
    public required long? Updated_By { get; init; }
    #endregion


    #region Customizations
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Adds Name after whatever the base record puts in the debugger display, so documents can
        // be told apart while debugging.
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
    }
    #endregion

    #region Database connection parsing
    /// <summary>
    /// Maps the current reader row to one record. Every property is required, so the initializer
    /// sets each of them. AuthorId and OwnerId come from the UserLinkId and OwnerLinkId columns.
    /// </summary>
    private static DocumentFile Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Id(FieldID),
        Name = IDataReaderParserContextExtensionsSafe.TryParseString(Context, FieldName, true),
        Description = IDataReaderParserContextExtensionsSafe.TryParseString(Context, FieldDescription, true),
        Date = Context.TicksAsDateTimeOffset(FieldTicks),
        FsId = IDataReaderParserContextExtensionsSafe.TryParseLong(Context, FieldFsId),
        RootObjectId = IDataReaderParserContextExtensionsSafe.TryParseLong(Context, FieldRootObjectId),
        FolderId = IDataReaderParserContextExtensionsSafe.TryParseLong(Context, FieldFolderId),
        Created_At = Context.Created_Ticks(FieldCreated_At),
        Updated_At = Context.Modified_Ticks(FieldUpdated_At),
        Created_By = Context.TryGetId(FieldCreated_By),
        Updated_By = Context.TryGetId(FieldUpdated_By),
        AuthorId = Context.TryGetId(FieldUserLinkId),
        OwnerId = Context.TryGetId(FieldOwnerLinkId),
        IsDeleted = IDataReaderParserContextExtensionsSafe.TryParseBool(Context, FieldIsDeleted)
    };

    public static IAsyncEnumerable<DocumentFile> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // A const interpolated string only compiles if TableName and FieldIsDeleted are constants.
        // COALESCE turns a NULL IsDeleted into 0, so rows with no flag are kept and only rows
        // whose flag equals 1 are dropped.
        const string Query = $"""
        SELECT d.[ID], d.[Name], d.[Description], d.[Date], d.[OwnerLinkId], d.FsId, d.RootObjectId, d.FolderId, d.UserLinkId, d.[Created_By], d.[Created_Ticks], d.[Modified_By], d.[Modified_Ticks], d.[IsDeleted]
        FROM {TableName} d
        WHERE COALESCE(d.{FieldIsDeleted}, 0) <> 1;
        """;

        // Token is passed through so the caller can cancel the read.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }
    #endregion
}
