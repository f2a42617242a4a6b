/*
 * Immutable record for one lawsuit sub-phase type, with its parent phase type, lawsuit type, name,
 * abbreviation and Modified timestamp.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CasePacer;

public record LawSuitPhaseType2Json : JsonRecord<Int64>, IModified
{
    /// <summary>
    /// The Id comes from the JSON key SubPhaseType.
    /// </summary>
    [JsonPropertyName("SubPhaseType")]
    public override Int64 Id { get => base.Id; init => base.Id = value; }

    /// <summary>
    /// This reads LawsuitPhaseTypeId, the same key that LawSuitPhaseType1Json maps to its Id, so it
    /// links the sub-phase to its phase.
    /// </summary>
    [JsonPropertyName("LawsuitPhaseTypeId")]
    public Int64? LawSuitPhaseType1Id { get; init; }

    public Int64? LawSuitTypeId { get; init; }

    public String? SubPhaseTypeName { get; init; }

    public String? Abbrev { get; init; }

    public DateTimeOffset? Modified { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(SubPhaseTypeName);
}
