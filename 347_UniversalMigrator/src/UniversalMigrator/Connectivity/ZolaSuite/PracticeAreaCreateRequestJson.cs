/*
 * Wraps a batch of practice areas to create under the newPracticeAreas key and keeps the base
 * debugger display unchanged.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;
using UniversalMigrator.Context;

namespace UniversalMigrator.Connectivity.ZolaSuite;

/// <summary>
/// An auto-generated JSON container for the following schema:
/// PracticeAreaCreateRequestJson
/// </summary>
public record PracticeAreaCreateRequestJson : JsonRecord
{
    /// <summary>
    /// Nullable, so an absent key gives null rather than an empty array, and readers must check
    /// HasValue before reaching the items.
    /// </summary>
    [JsonPropertyName(@"newPracticeAreas"), JsonPropertyOrder(0)]
    public ImmutableArray<PracticeAreaCreateRedordaTroemJson>? NewPracticeAreas
    {
        get;
        init;
    }
    public PracticeAreaCreateRequestJson() : base() { }
}
