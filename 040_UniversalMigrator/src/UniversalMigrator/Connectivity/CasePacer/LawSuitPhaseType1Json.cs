/*
 * Immutable record for one lawsuit phase type, with an Id read from the JSON key
 * LawsuitPhaseTypeId, a name shown in the debugger summary and a Modified timestamp.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CasePacer;

public record LawSuitPhaseType1Json : JsonRecord<Int64>, IModified
{
    [JsonPropertyName("LawsuitPhaseTypeId")]
    public override Int64 Id { get => base.Id; init => base.Id = value; }

    public String? LawsuitPhaseTypeName { get; init; }

    public DateTimeOffset? Modified { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data
            .Add(LawsuitPhaseTypeName);
}
