/*
 * Pairs a long phone identifier with its type text; the JSON keys follow the property names.
 */
using System.Globalization;
namespace UniversalMigrator.Connectivity.ZolaSuite;

[JsonRecordContract]
public partial record ContactPhoneTypeJson : JsonRecord
{
    [JsonPropertyName(nameof(PhoneId))]
    public long PhoneId { get; init; } = default!;

    /// <summary>
    /// Starts from CultureInfo.CurrentCulture.Invariant(), a value that is kept unless
    /// deserialization sets Type.
    /// </summary>
    [JsonPropertyName(nameof(Type))]
    public string Type { get; init; } = CultureInfo.CurrentCulture.Invariant();

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Id.Add(PhoneId).Data.Add(Type);
}
