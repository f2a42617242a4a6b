/*
 * Holds one phone number read from JSON, with the type field mapped to PhoneNumberType. The area
 * code and number are kept as separate strings that default to empty.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Leap;

using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

public record PhoneNumberJson : DisplayRecord
{
    [JsonPropertyName("type")] public PhoneNumberType NumberType { get; init; }
    [JsonPropertyName("number")] public string Number { get; init; } = "";
    [JsonPropertyName("area_code")] public string AreaCode { get; init; } = "";

    /// <summary>
    /// The debugger view lists the number type, then the area code and number together.
    /// </summary>
    [DebuggerStepThrough]
    [ExcludeFromCodeCoverage]
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Type.Add(NumberType).Data.Add([AreaCode, Number]);
}
