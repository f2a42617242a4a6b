/*
 * Holds, for each target record type, the custom or core field that a definition resolved to.
 * There is one optional item slot each for practice area, matter, person contact and company
 * contact. SetCustomField, SetCustomFieldId and SetCoreFieldName each build an item and pass it to
 * SetValue, which maps a JsonType to a slot and returns the resulting record. GetItem reads a slot
 * back through the same mapping. The record round-trips as text: ToString, and so the IHasId Id,
 * is the ApiClientSerializer output, and Parse and TryParse read that output back.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Text.Json;

using UniversalMigrator.Connectivity.Lawmatics;

namespace UniversalMigrator.Inject.Lawmatics.Agents;

public record CustomFieldDefinitionResult
    : DisplayRecord,
    IHasId<string>,
    IParsable<CustomFieldDefinitionResult>
{
    public CustomFieldDefinitionResultItem? PracticeArea { get; init; }
    public CustomFieldDefinitionResultItem? Matter { get; init; }
    public CustomFieldDefinitionResultItem? Contact_Person { get; init; }
    public CustomFieldDefinitionResultItem? Contact_Company { get; init; }

    public bool HasAnyResult()
    {
        // True when at least one slot holds an item whose CustomFieldId or CoreFieldName is not
        // blank; null slots count as empty because the extension accepts a null item.
        return PracticeArea.HasAnyResult()
            || Matter.HasAnyResult()
            || Contact_Person.HasAnyResult()
            || Contact_Company.HasAnyResult();
    }

    public CustomFieldDefinitionResult SetCustomField(
        CustomFieldDefinitionJson? Input)
    {
        // A null Input, or one without Attributes or a Type, gives a null Type, so SetValue hands
        // back this same instance unchanged.
        return
            SetCustomFieldId(
                Input?.Attributes?.Type,
                Input?.Id);
    }
    public CustomFieldDefinitionResult SetCustomFieldId(
        JsonType? Type,
        string? Id)
    {
        // The new item carries only the id and replaces the whole slot. A Matter slot holding
        // CoreFieldName "x" becomes { CustomFieldId = "42", CoreFieldName = null } after
        // SetCustomFieldId(JsonType.Matter, "42").
        return SetValue(Type, new(){CustomFieldId = Id,});
    }
    public CustomFieldDefinitionResult SetCoreFieldName(
        JsonType? Type,
        string? Field)
    {
        return SetValue(Type, new(){CoreFieldName = Field});
    }
    /// <summary>
    /// Returns a copy with one slot replaced; the receiver is never mutated. A null Type is a
    /// no-op, an unmapped type throws. The slot is that of the type the service gives the
    /// definition: a person's (Contact), a company's, a matter's or a practice area's (matter_type).
    /// </summary>
    public CustomFieldDefinitionResult SetValue(
        JsonType? Type,
        CustomFieldDefinitionResultItem? Value)
    {
        var This = this; // Immutability
        if (Type.HasValue)
        {
            if (Type == JsonType.Matter)
            {
                This = This with { Matter = Value };
            }
            else if (Type == JsonType.Contact)
            {
                This = This with { Contact_Person = Value };
            }
            else if (Type == JsonType.Company)
            {
                This = This with { Contact_Company = Value };
            }
            else if (Type == JsonType.matter_type)
            {
                This = This with { PracticeArea = Value };
            }
            else
            {
                // Any other non-null JsonType throws, including the Static* values that
                // CustomFieldPresetResult accepts.
                throw new NotImplementedException();
            }
        }

        return This;
    }
    /// <summary>
    /// Mirrors SetValue's mapping.
    /// </summary>
    public CustomFieldDefinitionResultItem? GetItem(
        JsonType Type)
    {
        // Unlike SetValue, Type cannot be null here, so there is no pass-through case and every
        // unmapped value throws.
        var Value
            = Type switch
            {
                JsonType.Matter
                    => Matter,
                JsonType.Contact
                    => Contact_Person,
                JsonType.Company
                    => Contact_Company,
                JsonType.matter_type
                    => PracticeArea,
                _
                    => throw new NotImplementedException(),
            };

        return Value;
    }

    /// <summary>
    /// The identity is the full serialized text, so records with equal slot values share an Id, and
    /// any slot change gives a different Id.
    /// </summary>
    string IHasId<string>.Id => ToString();
    public static CustomFieldDefinitionResult Parse(
        string s,
        IFormatProvider? provider)
    {
        // Failure covers malformed text, text the serializer turns into null, and any exception
        // during deserialization, because TryParse swallows all of them.
        if (TryParse(s, provider, out var result))
        {
            return result;
        }

        throw new InvalidOperationException();
    }
    public static bool TryParse(
        [NotNullWhen(true)] string s,
        IFormatProvider? provider,
        [MaybeNullWhen(false)] out CustomFieldDefinitionResult result)
    {
        var Success = false;

        // Set first so the out value is defined on every failure path, including when Deserialize
        // throws.
        result = null;
        try
        {
            var Result
                = ApiClientSerializer.Instance.Deserialize<CustomFieldDefinitionResult>(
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
        // A separator is added only when the base wrote members; all four slots are then always
        // written and true is returned. A null slot appends nothing, giving for example "Matter =
        // , ".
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
