/*
 * Carries one custom field's value, keyed by a Guid string, in separate nullable slots for text,
 * number, date, boolean and contact, all shown in its debugger display.
 */
namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

/// <summary>
/// Custom-field instance value <br/>
/// See: https://developers.practicepanther.com/resources/legacy-api/#custom-field-endoints-CustomFieldAPI-GET-CustomFieldDefinitionList
/// </summary>
public record CustomFieldValueJson : DisplayRecord
{
    public string CustomFieldGuid { get; init; } = string.Empty;
    /// <summary>
    /// Each slot can be null, so an unset kind of value is null rather than zero or false.
    /// </summary>
    public string ValueString { get; init; }
    public decimal? ValueNumber { get; init; }
    public DateTimeOffset? ValueDateTime { get; init; }
    public bool? ValueBoolean { get; init; }
    public ValueContactJson ValueContact { get; init; }
    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Id.Add(this.CustomFieldGuid).Data.Add(this.ValueString).Data.Add(this.ValueNumber).Data.Add(this.ValueDateTime).Data.Add((object)this.ValueBoolean).Data.Add((object)this.ValueContact);
}
