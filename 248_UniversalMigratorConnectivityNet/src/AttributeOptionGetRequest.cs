/*
 * Request record that adds a required attribute id to the repository-id request, with parent and
 * item key strings defaulting to their property names.
 */
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.NetDocuments;

public record AttributeOptionGetRequest : RepositoryIdRequest {
  public required long AttributeId { get; init; }
  [DisallowNull, NotNull] public string ParentKey { get; init; } = "ParentKey";
  [DisallowNull, NotNull] public string? ItemKey { get; init; } = "ItemKey";
}
