/*
 * One relationship-type record keyed by long; both flags pass through a custom bool converter, and
 * every property is required.
 */
using System.Text.Json.Serialization;

namespace CYNOVIA.FenviRex;

public record RelationshipTypeJson : JsonBase<long, RelationshipTypeForeignKeysJson>
{
    public required string Name { get; init; }

    public required string DisplayName { get; init; }

    public required string Description { get; init; }

    [JsonConverter(typeof(BoolJsonConverter_TF))]
    public required bool IsBaseParticipantType { get; init; }

    [JsonConverter(typeof(BoolJsonConverter_TF))]
    public required bool CompanyFlag { get; init; }

    /// <summary>
    /// Must be present in the JSON but may hold null.
    /// </summary>
    public required string? TaxNumberAlias { get; init; }
}
