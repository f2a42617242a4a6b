/*
 * JSON record pairing a parent option's key, description and required hold flag with a child
 * option's; keys and descriptions default to their own names, except CKey, which has no default.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.NetDocuments;

public record ChildAttributeOptionJson : JsonRecord {
  [DisallowNull, NotNull] public string PKey { get; init; } = "pKey";
  [DisallowNull, NotNull] public string PDescription { get; init; } = "pDescription";
  public required bool PHold { get; init; }

  [DisallowNull, NotNull] public string CKey { get; init; }
  [DisallowNull, NotNull] public string CDescription { get; init; } = "cDescription";
  public required bool CHold { get; init; }
}
