/*
 * Holds the name and id of an injected custom field and round-trips through JSON. ToString
 * serializes it with the default configured serializer, TryParse deserializes that text back, and
 * Parse wraps TryParse and throws when it fails. The IHasId identifier is the ToString output, so
 * the whole JSON text serves as the id. PrintMembers and the debugger display add both fields
 * after the base members.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Text.Json;
using UniversalMigrator.Connectivity.Dordelio;
using ConfiguredJsonSerializers = UniversalMigrator.Connectivity.Dordelio.ConfiguredJsonSerializers;

namespace UniversalMigrator.Inject.Dordelio.Agents;

/// <summary>Represents the result of injecting a custom field definition.</summary>
internal record CustomFieldDefinitionResult : DisplayRecord, IHasId<string>, IParsable<CustomFieldDefinitionResult>
{
    /// <summary>The name of the field.</summary>
    public string CoreField_Name {get;init;}

    /// <summary>The id of the custom field.</summary>
    public string CustomField_Id {get;init;}

    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
        .Data.If(CoreField_Name.IsNotBlank(), x => x.AddExpression(CoreField_Name))
        .Data.If(CustomField_Id.IsNotBlank(), x => x.AddExpression(CustomField_Id));

    /// <inheritdoc/>
    string IHasId<string>.Id => ToString();

    #region IParsable<CustomFieldDefinitionResult>

    /// <inheritdoc/>
    public static new CustomFieldDefinitionResult Parse(string s, IFormatProvider? provider) =>
        TryParse(s,provider,out var x) ? x : throw new InvalidOperationException();

    /// <inheritdoc/>
    public static new bool TryParse([NotNullWhen(true)] string? s, IFormatProvider? provider, [MaybeNullWhen(false)] out CustomFieldDefinitionResult result)
    {
        // The outputs stay false and null unless deserialization produces an instance.
        bool Result = false;
        result = null;

        try
        {
            // The type pattern rejects a null result, for example from the JSON text "null", so
            // TryParse returns false.
            if (ConfiguredJsonSerializers.Default.Deserialize<CustomFieldDefinitionResult>(s) is CustomFieldDefinitionResult x)
            {
                result = x;
                Result = true;
            }
        }
        catch (Exception e)
        {
            // Any exception, such as from malformed JSON, is swallowed so that callers only see
            // false.
            e.Ignore();
        }

        return Result;
    }

    /// <inheritdoc/>
    public override string ToString() => ConfiguredJsonSerializers.Default.Serialize(this);

    #endregion

    /// <inheritdoc/>
    protected override bool PrintMembers(StringBuilder builder)
    {
        // The separator is appended only when the base wrote members, so the output never starts
        // with ", ".
        if (base.PrintMembers(builder)) builder.Append(", ");
        builder.Append(nameof(CoreField_Name)).Append(" = ").Append(CoreField_Name);
        builder.Append(", ").Append(nameof(CustomField_Id)).Append(" = ").Append(CustomField_Id);
        return true;
    }
}
