/*
 * Describes a change to a matter as four Optional fields, each added to the outgoing content under
 * JsonFields.MatterJson with the property name as its key.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Dordelio;

public record MatterCommand : JsonCommandBase
{

    /// <summary>
    /// Each Optional starts as a new instance rather than null, so GetNextContent never passes
    /// AddCustom a null wrapper.
    /// </summary>
    public Optional<string?> CaseTypeId { get; init; } = new();

    public Optional<string?> CaseStatusId { get; init; } = new();

    public Optional<DateTimeOffset?> CaseOpenDate { get; init; } = new();

    public Optional<string?> CaseTitle { get; init; } = new();

    /// <summary>
    /// Builds on the base content first, then adds the four matter fields one after another.
    /// </summary>
    protected override ExpandoObject GetNextContent() => base.GetNextContent().AddCustom(CaseTypeId, JsonFields.MatterJson, nameof(CaseTypeId)).AddCustom(CaseStatusId, JsonFields.MatterJson, nameof(CaseStatusId)).AddCustom(CaseOpenDate, JsonFields.MatterJson, nameof(CaseOpenDate)).AddCustom(CaseTitle, JsonFields.MatterJson, nameof(CaseTitle));

}
