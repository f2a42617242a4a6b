using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Jalravel.Legacy;

/// <summary>
/// Data model of Document MSSQL table
/// </summary>
internal partial record DocumentFileStorage : LegacyRecord<long>
{
    #region In database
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
    #endregion
    #region Customizations
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }
    #endregion

    #region Database connection parsing
    /// <summary>
    /// Reads only the storage location fields (blob, root object and folder) for each document id,
    /// leaving out names, dates and audit data.
    /// </summary>
    private static DocumentFileStorage Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Id(FieldID),
        FsId = IDataReaderParserContextExtensionsSafe.TryParseLong(Context, FieldFsId),
        RootObjectId = IDataReaderParserContextExtensionsSafe.TryParseLong(Context, FieldRootObjectId),
        FolderId = IDataReaderParserContextExtensionsSafe.TryParseLong(Context, FieldFolderId),
        DisplayFilename = Context.TryParseString(FieldDisplayFilename, true)
    };

    /// <summary>
    /// Unlike DocumentFile.ListAsync, this query has no IsDeleted filter, so the storage locations
    /// of deleted documents are returned as well.
    /// </summary>
    public static IAsyncEnumerable<DocumentFileStorage> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        const string Query = $"select * from {TableName}";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }
    #endregion
}
