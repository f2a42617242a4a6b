/*
 * Models the JSON for custom field definitions as immutable records, and provides extension
 * helpers that pull picklist labels and typed values out of them. Field_Type decides how GetValues
 * reads the raw Value, while GetPicklistOptions merges labels from two places: the
 * BindedValues.Options JSON element and the Field_Options string, which holds JSON of its own.
 * Neither helper throws on null or malformed input; each returns an empty result instead.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public record CustomFieldDefinitionJson : JsonRecord, IHasId<string>
{
    /// <remarks>For example, <c>$_fIelD_HANdLE_</c></remarks>
    public string? Cid { get; init; } = $"${Alphabet.Alphanumeric.Underscore.RandomString(12)}$";

    /// <summary>
    /// Written and read as the enum's number rather than its name.
    /// </summary>
    [JsonConverter(typeof(ConfiguredJsonSerializers.EnumToNumberConverter<CustomFieldDefinitionFieldType>))]
    public CustomFieldDefinitionFieldType Field_Type { get; init; }
    public object? Value { get; init; }
    public string? Label { get; init; }
    public BindedValuesJson? BindedValues { get; init; }
    public bool Required { get; init; }
    public long? Index { get; init; }
    public object? DefaultValue { get; init; }
    public object? InstructionText { get; init; }
    /// <summary>
    /// Holds JSON text in the FieldOptionsJson shape. It is parsed only in GetPicklistOptions.
    /// </summary>
    public string? Field_Options { get; init; }
    /// <summary> e.g. <c>"6909396069017600"</c>, <c>"6494689177038848"</c> </summary>
    [JsonPropertyOrder(5)]
    public string? NonMutableId { get; init; }
    public long ActiveStatus { get; init; }

    /// <summary>
    /// Cid is exposed as the identifier through the explicit interface, so Id is visible only
    /// through IHasId&lt;string&gt;.
    /// </summary>
    string? IHasId<string>.Id => Cid;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(Cid)
            .Type.Add(Field_Type)
            .Data.Add(Label)
            .Status.IsRequired(Required)
            .Status.IsEnabled(ActiveStatus != 0);
}

public record BindedValuesJson : JsonRecord
{
    public string? Size { get; init; }
    public string? MaxLength { get; init; }
    public string? Min_Max_Length_Units { get; init; }
    public string? Units { get; init; }
    public bool? Integer_Only { get; init; }
    public string? Description { get; init; }
    /// <summary>
    /// Kept as a raw element, because GetPicklistOptions reads it only when it is a JSON array of
    /// option objects.
    /// </summary>
    public JsonElement? Options { get; init; }
    public bool? Include_Other_Option { get; init; }
    public bool? Include_Blank_Option { get; init; }
    public string? Min { get; init; }
    [JsonConverter(typeof(ConfiguredJsonSerializers.EnumToNumberConverter<CustomFieldDefinitionContactType>))]
    public CustomFieldDefinitionContactType? Contact_Type { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description);
}

public record FieldOptionsJson : JsonRecord
{
    public string? Description { get; init; }
    public ImmutableArray<CustomFieldDefinitionPicklistOptionJson>? Options { get; init; }
}

public partial record CustomFieldDefinitionPicklistOptionJson : JsonRecord;

public partial record CustomFieldDefinitionPicklistOptionJson
{
    public string? Label { get; init; }
    public object? Checked { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Label).Postfix.AddExpression(Checked);
}

public static class CustomFieldDefinitionJsonExtensions
{
    /// <summary>Get picklist from FieldOptions e.g. <c>"{"options":[{"label":"General ZS Notices","checked":false},{"label":"Daily Pay and Benefits Update","checked":false},{"label":"Daily Pay and Benefits Errors","checked":false},{"label":"Pre Pay Reports","checked":false},{"label":"Post Pay Reports","checked":false},{"label":"Log Reports","checked":false},{"label":"Daily Report","checked":false}]}"</c>.<br />
    /// Get picklist from BindedValues e.g. <c>[{ "label": "General ZS Notices", "checked": false }, { "label": "Daily Pay and Benefits Update", "checked": false }, { "label": "Daily Pay and Benefits Errors", "checked": false }, { "label": "Pre Pay Reports", "checked": false }, { "label": "Post Pay Reports", "checked": false }, { "label": "Log Reports", "checked": false }, { "label": "Daily Report", "checked": false }]</c>.</summary>
    public static List<string> GetPicklistOptions(this CustomFieldDefinitionJson This)
    {
        // ret keeps the order in which labels are first seen. Found drops later repeats, comparing
        // labels case-sensitively.
        var ret = new List<string>();
        var Found = new HashSet<string>();

        if (This is not null)
        {
            // Options of any other JSON kind, or a missing Options, add nothing from this source.
            if (This.BindedValues?.Options is { ValueKind: JsonValueKind.Array } Options)
            {
                // The result may be null; EmptyIfNull below turns that into no iterations.
                var PicklistOptions = ConfiguredJsonSerializers.Default.TryDeserialize<ImmutableArray<CustomFieldDefinitionPicklistOptionJson>?>(Options);

                try
                {
                    foreach (var Option in PicklistOptions.EmptyIfNull())
                        Add(Option?.Label);
                }
                catch (Exception E)
                {
                    E.Ignore();
                }
            }

            // This source is read second, so labels from BindedValues come first and a repeat
            // found here is skipped. For example, BindedValues ["A","B"] plus Field_Options
            // ["B","C"] gives ["A","B","C"].
            try
            {
                // If deserialization gives null, the fallback empty collection is used. Malformed
                // JSON is caught below.
                foreach (var Option in ConfiguredJsonSerializers.Default.Deserialize<FieldOptionsJson>(This.Field_Options)?.Options.EmptyIfNull() ?? [])
                    Add(Option?.Label);
            }
            catch (Exception E)
            {
                E.Ignore();
            }
        }

        return ret;

        void Add(string? Value)
        {
            // Blank labels and repeats are both dropped, and null or blank entries are never
            // added.
            if (Value.IsNotBlank() && Found.Add(Value))
                ret.Add(Value);
        }
    }

    public static bool IsPicklist(this CustomFieldDefinitionFieldType? This)
        => This is { } X && X.IsPicklist();

    public static bool IsPicklist(this CustomFieldDefinitionFieldType This)
        => This is CustomFieldDefinitionFieldType.CheckBoxes
                or CustomFieldDefinitionFieldType.Radio
                or CustomFieldDefinitionFieldType.DropDown;

    /// <summary>
    /// Get values from Value.<br />
    /// For picklist custom fields, this can be the string of a <see cref="string"/> or a <see cref="List{String}"/> (e.g. <c>["It's a cat", "It's a dog"]</c> serialized by the JSON serializer).
    /// </summary>
    public static IEnumerable<object> GetValues(this CustomFieldDefinitionJson This)
    {
        // The interpolation always produces a string, and a null Value becomes an empty one, so a
        // missing value or a null definition yields nothing. The method is an iterator, so none of
        // this runs until the result is enumerated.
        if (This?.Field_Type is { } X
            && $"{This?.Value}" is { } RawValue
            && RawValue.IsNotBlank())
        {
            if (X == CustomFieldDefinitionFieldType.Date)
            {
                // A value that cannot be parsed as a date yields nothing rather than throwing.
                if (RawValue.Parse().AsDateOnly().TryGetValue() is { } v)
                    yield return v;
            }
            else if (X == CustomFieldDefinitionFieldType.Time)
            {
                if (RawValue.Parse().AsTimeOnly().TryGetValue() is { } v)
                    yield return v;
            }
            else if (X == CustomFieldDefinitionFieldType.DropDown)
            {
                // A drop-down holds one selection, so the raw text is returned as it is, without
                // JSON parsing.
                yield return RawValue;
            }
            else if (X is CustomFieldDefinitionFieldType.CheckBoxes or CustomFieldDefinitionFieldType.Radio)
            {
                var Checked = new List<string>();

                try
                {
                    // Expects a JSON array of strings, such as ["It's a cat","It's a dog"], which
                    // yields two labels. Malformed text leaves the list empty.
                    Checked = ConfiguredJsonSerializers.Default.Deserialize<List<string>>(RawValue);
                }
                catch { }
                foreach (var Label in Checked.EmptyIfNull())
                    yield return Label;
            }
            else if (X != CustomFieldDefinitionFieldType.Address)
            {
                yield return RawValue;
            }
        }
    }
}
