/*
 * Immutable record that pairs a lawsuit type with a firm custom field and has a Modified
 * timestamp. The Id is read from the JSON key CustomFieldId, and the debugger summary adds nothing
 * to the base one.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CasePacer;

public record LawSuitTypeCustomFieldAssignmentJson : JsonRecord<Int64>, IModified
{
    [JsonPropertyName("CustomFieldId")]
    public override Int64 Id { get => base.Id; init => base.Id = value; }

    public Int64? LawsuitTypeId { get; init; }

    public Int64? FirmCustomFieldId { get; init; }

    public DateTimeOffset? Modified { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);
}
