/*
 * Carries one time entry as a command record: each init-only property is bound by JsonPropertyName
 * to the exact custom field name, so System.Text.Json reads and writes the same keys. Base fields
 * come from CommandBase, and every property here is nullable except the billable flag.
 */
using System;
using System.Text.Json.Serialization;

using UniversalMigrator.Connectivity.SalesForceBase.Json;

namespace UniversalMigrator.Connectivity.Seltalio.Json;

public record DeprecatedTimeActivityCommand : CommandBase
{
    [JsonPropertyName("seltalio_pm__Acumulator_Seconds__c")]
    public double? seltalio_pm__Acumulator_Seconds__c { get; init; }

    [JsonPropertyName("seltalio_pm__Bill__c")]
    public string? seltalio_pm__Bill__c { get; init; }

    /// <summary>
    /// Non-nullable, so an absent key leaves it false, and a JSON null fails deserialization
    /// instead of mapping to null.
    /// </summary>
    [JsonPropertyName("seltalio_pm__Billable__c")]
    public bool seltalio_pm__Billable__c { get; init; }

    [JsonPropertyName("seltalio_pm__Billed_By__c")]
    public string? seltalio_pm__Billed_By__c { get; init; }

    [JsonPropertyName("seltalio_pm__Bill_To__c")]
    public string? seltalio_pm__Bill_To__c { get; init; }

    /// <summary>
    /// DateTimeOffset keeps the offset carried in the timestamp text rather than converting it to
    /// local time.
    /// </summary>
    [JsonPropertyName("seltalio_pm__Date__c")]
    public DateTimeOffset? seltalio_pm__Date__c { get; init; }

    [JsonPropertyName("seltalio_pm__End_Time__c")]
    public DateTimeOffset? seltalio_pm__End_Time__c { get; init; }

    [JsonPropertyName("seltalio_pm__Duration__c")]
    public double? seltalio_pm__Duration__c { get; init; }

    [JsonPropertyName("seltalio_pm__Matter__c")]
    public string? seltalio_pm__Matter__c { get; init; }

    [JsonPropertyName("seltalio_pm__Note__c")]
    public string? seltalio_pm__Note__c { get; init; }

    /// <summary>
    /// Decimal rather than double, so rate amounts avoid binary floating-point rounding.
    /// </summary>
    [JsonPropertyName("seltalio_pm__Rate__c")]
    public decimal? seltalio_pm__Rate__c { get; init; }

    [JsonPropertyName("seltalio_pm__Start_Time__c")]
    public DateTimeOffset? seltalio_pm__Start_Time__c { get; init; }

    [JsonPropertyName("seltalio_pm__Status__c")]
    public string? seltalio_pm__Status__c { get; init; }

    [JsonPropertyName("seltalio_pm__Task_Type__c")]
    public string? seltalio_pm__Task_Type__c { get; init; }

    [JsonPropertyName("seltalio_pm__Team_Member__c")]
    public string? seltalio_pm__Team_Member__c { get; init; }

    [JsonPropertyName("seltalio_pm__Time_Entry_Description__c")]
    public string? seltalio_pm__Time_Entry_Description__c { get; init; }

    /// <summary>
    /// Separate from the short description above; both are kept as independent strings.
    /// </summary>
    [JsonPropertyName("seltalio_pm__Time_Entry_Description_Long__c")]
    public string? seltalio_pm__Time_Entry_Description_Long__c { get; init; }
}
