using UniversalMigrator.Extensions;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Support;

namespace UniversalMigrator.Extract.BelriNix.Legacy;

/// <summary>
///     Represents an immutable legacy document record.
/// </summary>
internal record Document : LegacyRecord<string>, IGetLink
{
    /// <summary>
    ///     Gets the reference to the parent.
    /// </summary>
    public required PolymorphicReference Parent { get; init; }

    /// <summary>
    ///     Gets the name.
    /// </summary>
    public required string Name { get; init; }

    /// <summary>
    ///    Gets the identifier for document type.
    /// </summary>
    public required string DocumentTypeId { get; init; }

    /// <summary>
    ///     Gets the identifier for document classification.
    /// </summary>
    public required string? DocumentClassificationId { get; init; }

    /// <summary>
    ///     Gets the reference code.
    /// </summary>
    public required string? ReferenceCode { get; init; }

    /// <summary>
    ///     Gets the version.
    /// </summary>
    public required long Version { get; init; }

    /// <summary>
    ///     Gets the identifier for created_by.
    /// </summary>
    public required string? Created_By { get; init; }

    /// <summary>
    ///     Gets the creation time.
    /// </summary>
    public required DateTime? Created_At { get; init; }

    /// <summary>
    ///     Gets the last update time.
    /// </summary>
    public required DateTime? Updated_At { get; init; }

    /// <summary>
    /// Adds the document name to the base debugger display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
    }

    /// <summary>
    /// Builds the reference that other records use to point at this document, pairing its Id with
    /// ObjectType.Document.
    /// </summary>
    public PolymorphicReference GetLink() => PolymorphicReference.Create(Id, ObjectType.Document);

    /// <summary>
    /// Maps one row to a document. Parent is built from two columns, the parent id and the parent
    /// type, so one document can belong to different kinds of parent.
    /// </summary>
    private static Document Parser(DataReaderParserContext Context)
    {
        // Updated_At is read from two columns, updated_at and updated_at_datetimeoffset, while
        // Created_At is read only from created_at.
        return new Document()
        {
            Id = Context.TryParseId(Schema.Id),
            Parent = Context.PolymorphicId(Schema.ParentId, Schema.ParentType),
            DocumentClassificationId = Context.TryParseId(Schema.DocumentClassificationId),
            DocumentTypeId = Context.TryParseId(Schema.DocumentTypeId),
            Name = Context.TryParseString(Schema.Name),
            ReferenceCode = Context.TryParseString(Schema.ReferenceCode),
            Version = Context.TryParseLong(Schema.Version),
            Created_At = Context.TryParseDateTime(Schema.created_at),
            Updated_At = Context.TryParseDateTime(Schema.updated_at, Schema.updated_at_datetimeoffset),
            Created_By = Context.TryParseId(Schema.created_by)
        };
    }

    /// <summary>
    ///     Lists all records from the legacy data store.
    /// </summary>
    /// <param name="ConnectionString">The database connection string.</param>
    /// <param name="ConnectionType">The database connection type.</param>
    /// <param name="Token">The cancellation token.</param>
    /// <returns>An asynchronous sequence of records.</returns>
    public static IAsyncEnumerable<Document> ListAsync(string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // The query text comes from DocumentQuery.Csv; the parent id and parent type columns must
        // both be selected for Parent to be built.
        string query = DocumentQuery.Csv;
        // Delegates reading to LegacyParser, which is given Parser to map each row; the token is
        // passed on for cancellation.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
    }
}
