using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.LexWorkplace.Endpoints;

public record DocumentFileJson : JsonRecord<long>
{
    public long? DocumentTypeId { get; init; }

    public long? DocumentStatusId { get; init; }

    /// <summary>
    /// IsDeleted and LockStatus are numeric flags as the service returns them, not booleans.
    /// </summary>
    public long IsDeleted { get; init; }

    public string? FileName { get; init; }

    public string? Prefix { get; init; }

    public long FileSize { get; init; }

    public long LockStatus { get; init; }

    public string? LockedBy { get; init; }

    public string? LockedBySub { get; init; }

    public string? Notes { get; init; }

    public long VersionNumber { get; init; }

    public DateTimeOffset? CreatedAt { get; init; }

    public string? CreatedBy { get; init; }

    public DateTimeOffset? LastModified { get; init; }

    public ImmutableArray<DocumentTagReferenceJson>? Tags { get; init; }

    /// <summary>
    /// The matter the document is filed in, where the reply gives it.
    /// </summary>
    public MatterJson? ParentMatter { get; init; }

    /// <summary>
    /// The document's place among its folder's documents, where the reply gives it.
    /// </summary>
    public long? DisplayOrder { get; init; }

    /// <summary>
    /// A document known only by its id (a tree walk that holds the id where a document is expected).
    /// </summary>
    public static implicit operator DocumentFileJson(long Id) => new() { Id = Id };

    /// <summary>
    /// The service names the identifier "documentId", so the inherited Id is remapped to that JSON
    /// property.
    /// </summary>
    [JsonPropertyName("documentId")]
    public override long Id { get => base.Id; init => base.Id = value; }

    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(FileName)
            ;
    }
}
