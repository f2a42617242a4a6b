/*
 * Represents a custom field definition with an optional numeric id and an optional special name,
 * and converts it to and from JSON through the shared default serializer. Parse relies on TryParse
 * and throws InvalidOperationException when it fails. ToString writes the same JSON, which also
 * serves as the record's identity.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace UniversalMigrator.Common.Clio.Agents;

public record CustomFieldDefinitionResult : DisplayRecord, 
    IHasId<string>,
    IParsable<CustomFieldDefinitionResult>
{
    public long? Custom_Field_Id { get; init; }
    public string? Special_Field_Name { get; init; }

    public static CustomFieldDefinitionResult Parse(string s, IFormatProvider provider)
    {
        if (TryParse(s, provider, out var result))
        {
            return result;
        }

        throw new InvalidOperationException();
    }

    /// <summary>
    /// Any exception thrown while deserializing is swallowed, and a null result from the serializer
    /// also leaves result null and returns false.
    /// </summary>
    public static bool TryParse([NotNullWhen(returnValue: true)] string s, IFormatProvider provider, [MaybeNullWhen(returnValue: false)] out CustomFieldDefinitionResult result)
    {
        bool ret = false;
        result = null;

        try
        {
            if (System.Text.Json.ConfiguredJsonSerializers.Default.Deserialize<CustomFieldDefinitionResult>(s) is { } parsed)
            {
                result = parsed;
                ret = true;
            }
        }
        catch (Exception ex)
        {
            ex.Ignore();
        }

        return ret;
    }
    
    /// <summary>
    /// Two instances with equal field values serialize alike, so they share one Id.
    /// </summary>
    string IHasId<string>.Id => ToString();

    public override string ToString() 
        => System.Text.Json.ConfiguredJsonSerializers.Default.Serialize(this);

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.AddExpression(Custom_Field_Id)
            .Data.AddExpression(Special_Field_Name);
    }

    /// <summary>
    /// Appends both fields after whatever the base prints, with a comma when the base reports
    /// output; a null id prints as an empty value.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append(nameof(Custom_Field_Id));
        builder.Append(" = ");
        builder.Append(Custom_Field_Id.ToString());
        builder.Append(", ");
        builder.Append(nameof(Special_Field_Name));
        builder.Append(" = ");
        builder.Append(Special_Field_Name);

        return true;
    }
}
