/*
 * Records, for each target record type, a preset string value in one of four slots: practice area,
 * matter, person contact and company contact. SetCustomField takes a picklist option's Name and
 * hands it to SetValue, which maps a JsonType to a slot and returns the resulting record. GetValue
 * reads back through the same mapping. Only the Static* JsonType values are accepted, so the types
 * used by CustomFieldDefinitionResult throw here. ToString, the Id and parsing behave as in
 * CustomFieldDefinitionResult: text is ApiClientSerializer output, and TryParse swallows any
 * exception.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Text.Json;

using UniversalMigrator.Connectivity.Lawmatics;

namespace UniversalMigrator.Inject.Lawmatics.Agents;

public record CustomFieldPresetResult
    : DisplayRecord,
    IHasId<string>,
    IParsable<CustomFieldPresetResult>
{
    public string? PracticeArea { get; init; }
    public string? Matter { get; init; }
    public string? Contact_Person { get; init; }
    public string? Contact_Company { get; init; }
    public bool HasAnyResult()
    {
        // Each slot is a plain string tested directly with IsNotBlank; there is no nested item as
        // in the definition result.
        return PracticeArea.IsNotBlank()
            || Matter.IsNotBlank()
            || Contact_Person.IsNotBlank()
            || Contact_Company.IsNotBlank();
    }

    public CustomFieldPresetResult SetCustomField(
        JsonType? Type,
        CustomFieldPicklistOptionJson? Input)
    {
        // A null Input with a non-null Type clears that slot to null rather than leaving it as it
        // was. A null Type leaves the record untouched whatever Input is.
        return
            SetValue(
                Type,
                Input?.Name);
    }
    public CustomFieldPresetResult SetValue(
        JsonType? Type,
        string? Value)
    {
        // When Type is null, this same instance is returned, not a copy.
        var This = this; // Immutability
        if (Type.HasValue)
        {
            if (Type == JsonType.StaticMatter)
            {
                This = This with { Matter = Value };
            }
            else if (Type == JsonType.StaticContactPerson)
            {
                This = This with { Contact_Person = Value };
            }
            else if (Type == JsonType.StaticContactCompany)
            {
                This = This with { Contact_Company = Value };
            }
            else if (Type is JsonType.StaticPracticeArea or JsonType.StaticMatterPracticeArea)
            {
                // Two types share the PracticeArea slot, so setting StaticMatterPracticeArea after
                // StaticPracticeArea overwrites the earlier value.
                This = This with { PracticeArea = Value };
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        return This;
    }
    public string? GetValue(
        JsonType Type)
    {
        // StaticPracticeArea and StaticMatterPracticeArea read the same slot, so they return the
        // same value; any type outside the four cases throws.
        var Value
            = Type switch
            {
                JsonType.StaticMatter
                    => Matter,
                JsonType.StaticContactPerson
                    => Contact_Person,
                JsonType.StaticContactCompany
                    => Contact_Company,
                JsonType.StaticPracticeArea
                    or JsonType.StaticMatterPracticeArea
                    => PracticeArea,
                _
                    => throw new NotImplementedException(),
            };

        return Value;

    }

    /// <summary>
    /// The identity is the serialized text, so equal slot values give equal Ids.
    /// </summary>
    string IHasId<string>.Id => ToString();
    public static CustomFieldPresetResult Parse(
        string s,
        IFormatProvider? provider)
    {
        if (TryParse(s, provider, out var result))
        {
            return result;
        }

        throw new InvalidOperationException();
    }
    public static bool TryParse(
        [NotNullWhen(true)] string s,
        IFormatProvider? provider,
        [MaybeNullWhen(false)] out CustomFieldPresetResult result)
    {
        var Success = false;

        result = null;
        try
        {
            var Result
                = ApiClientSerializer.Instance.Deserialize<CustomFieldPresetResult>(
                    s);
            if (Result is not null)
            {
                result = Result;
                Success = true;
            }
        }
        catch (Exception e)
        {
            e.Ignore();
        }

        return Success;
    }

    public string SerializeToString()
    {
        return
            ApiClientSerializer
                .Instance
                .Serialize(
                    this);
    }
    public override string ToString()
    {
        return SerializeToString();
    }
    protected override bool PrintMembers(
        StringBuilder builder)
    {
        // All four slots are written after a separator, which appears only if the base printed
        // members; null slots append nothing after their label.
        if (base.PrintMembers(builder))
        {
            builder.Append(@", ");
        }
        builder.Append(@"PracticeArea = ");
        builder.Append((object?)PracticeArea);
        builder.Append(@", ");
        builder.Append(@"Matter = ");
        builder.Append((object?)Matter);
        builder.Append(@", ");
        builder.Append(@"Contact_Person = ");
        builder.Append((object?)Contact_Person);
        builder.Append(@", ");
        builder.Append(@"Contact_Company = ");
        builder.Append((object?)Contact_Company);

        return true;
    }
}
