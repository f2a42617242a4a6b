/*
 * Record for a JSON behavior rule linking a target custom field, a numeric behavior code, a
 * parameter field and an optional test type.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Tallerel;

public record BehaviorJson : JsonBase<long>
{
    public long TargetCustomFieldId { get; init; }
    public long Behavior { get; init; }
    public long ParameterCustomFieldId { get; init; }
    public long? WhenTestType { get; init; }
    public string WhenParameter { get; init; }
}
