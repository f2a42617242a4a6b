/*
 * JSON shape for a phone number with type, extension, country code and primary flag. The debugger
 * display shows only the number and its department.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CloudLex;

public record PhoneNumberJson : JsonRecord<string> {

    public string Phone_Type { get; init; } = default!;
    public string Value        { get; init; } = default!;
    public string Department    { get; init; } = default!;
    public string Ext     { get; init; } = default!;
    public string Country_Code     { get; init; } = default!;

    /// <summary>
    /// The primary flag is a long rather than a bool, so callers compare the number themselves.
    /// </summary>
    public long Is_Primary  { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Value)
            .Postfix.Add(Department);

}
