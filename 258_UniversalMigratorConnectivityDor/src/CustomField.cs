/*
 * Defines two command records that build ExpandoObject content by starting from the base content
 * and chaining AddCustom calls, and a record that holds one custom attribute value with its
 * parent, attribute ids and timestamps. The commands pass each Optional property to AddCustom
 * together with a field name.
 */
using System.Collections.Immutable;
using System.Dynamic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Dordelio;

public record CustomFieldPresetCommand : JsonCommandBase
{
    public Optional<string> Label { get; init; } = new();

    /// <summary>
    /// Passes Label to AddCustom with the JsonFields.CustomFieldPreset name on top of the base
    /// content.
    /// </summary>
    protected override ExpandoObject GetNextContent()
        => base.GetNextContent().AddCustom(Label, JsonFields.CustomFieldPreset);
}

public record CustomFieldValueCommand : JsonCommandBase
{
    public Optional<string> CustomFieldDefinitionId { get; init; } = new();

    public Optional<string> Value { get; init; } = new();

    /// <summary>
    /// The definition id goes in under JsonFields.CustomFieldValue, and Value goes in under the
    /// literal name "value", in that order.
    /// </summary>
    protected override ExpandoObject GetNextContent()
        => base.GetNextContent()
            .AddCustom(CustomFieldDefinitionId, JsonFields.CustomFieldValue)
            .AddCustom(Value, "value");
}

public record CustomFieldValueJson : JsonBase, IHasId<string>, IHasParentId
{
    public string? ParentId { get; init; } = default;

    public string? ParentType { get; init; } = default;

    public string? CustomAttributeValueId { get; init; } = default;

    public string? CustomAttributeId { get; init; } = default;

    public DateTimeOffset DateCreated { get; init; } = new();

    public DateTimeOffset DateModified { get; init; } = new();

    public string? AttributeSingleValue { get; init; } = default;

    /// <summary>
    /// Id is reachable only through the explicit IHasId&lt;string&gt; implementation and returns
    /// CustomAttributeValueId as stored.
    /// </summary>
    string IHasId<string>.Id => CustomAttributeValueId!;

    /// <summary>
    /// Adds AttributeSingleValue to the Data part after whatever the base record puts in the
    /// display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(AttributeSingleValue);
}
