/*
 * Record tying one contact to one case, whose connection id also serves as the generic IHasId key.
 */
using System.Collections.Immutable;
using System.Dynamic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Dordelio;

public record CaseContactConnectionJson
    : JsonBase
    , IHasId<string>
    , IHasCaseId
{
    public string CaseContactConnectionId { get; init; }
    public string ContactId { get; init; }
    public string CaseId { get; init; }
    /// <summary>
    /// Nullable, so a missing roles array stays distinct from an empty one.
    /// </summary>
    public ImmutableArray<CaseContactConnectionJsonRole>? Roles { get; init; }
    string IHasId<string>.Id { get { return this.CaseContactConnectionId; } }
}
