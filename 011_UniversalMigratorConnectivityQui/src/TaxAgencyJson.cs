/*
 * Maps a tax agency as read from JSON, renaming the wire fields to C# properties, and adds the
 * agency's type and name to the debugger display built by the base record.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks;

public record TaxAgencyJson : JsonBase
{
    [JsonPropertyName("DisplayName")]
    public required string Name { get; init; }

    [JsonPropertyName("TaxAgencyConfig")]
    public required TaxAgencyType Type { get; init; }

    [JsonPropertyName("TaxTrackedOnSales")]
    public required bool Tax_IsTrackedOnSales { get; init; }

    [JsonPropertyName("TaxTrackedOnPurchases")]
    public required bool Tax_IsTrackedOnPurchases { get; init; }

    /// <summary>
    /// Required yet nullable: the member must be given a value, but that value may be null.
    /// </summary>
    [JsonPropertyName("TaxRegistrationNumber")]
    public required string? Tax_RegistrationNumber { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Type)
            .Data.Add(Name);
}
