/*
 * Immutable record for one lawsuit party type from the API, with its name, document template
 * fields and a Modified timestamp.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CasePacer;

public record LawSuitPartyTypeJson : JsonRecord<Int64>, IModified
{
    /// <summary>
    /// The Id is read from the JSON key LawsuitPartyTypeId, and the debugger summary adds the name.
    /// </summary>
    [JsonPropertyName("LawsuitPartyTypeId")]
    public override Int64 Id { get => base.Id; init => base.Id = value; }

    public String? LawsuitPartyTypeName { get; init; }

    public String? DocumentTemplateRecipient { get; init; }

    public String? DocumentDivId { get; init; }

    public DateTimeOffset? Modified { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data
            .Add(LawsuitPartyTypeName);
}
