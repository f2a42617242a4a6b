/*
 * Holds one fee activity row from the Dynamics Web API as an immutable record on top of
 * AuditBaseJson, mapping each JSON column name onto a property. Each lookup arrives as a pair: the
 * "_..._value" key holds the referenced row's id, and the matching
 * "@Microsoft.Dynamics.CRM.lookuplogicalname" annotation names the table it points to. The record
 * keeps both values as _Id and _Type strings. The amounts are nullable, so an absent or null
 * column stays null instead of turning into zero.
 */
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Tornedex;

public record FeeActivityJson : AuditBaseJson
{
    /// <summary>
    /// Overriding the inherited Id maps this table's own primary key column onto it, so code that
    /// works through AuditBaseJson reads this row's key.
    /// </summary>
    [JsonPropertyName("curo_flatfeeserviceid")]
    public override string? Id { get; init; }

    [JsonPropertyName("curo_date")]
    public DateTimeOffset? Date { get; init; }

    [JsonPropertyName("curo_name")]
    public string? Subject { get; init; }

    [JsonPropertyName("curo_description")]
    public string? Description { get; init; }

    [JsonPropertyName("_curo_billid_value")]
    public string? Invoice_Id { get; init; }

    [JsonPropertyName("_curo_billid_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
    public string? Invoice_Type { get; init; }

    [JsonPropertyName("_curo_matterid_value")]
    public string? Matter_Id { get; init; }

    [JsonPropertyName("_curo_matterid_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
    public string? Matter_Type { get; init; }

    [JsonPropertyName("_curo_flatfeeservicetype_value")]
    public string? FeeActivityTemplate_Id { get; init; }

    [JsonPropertyName("_curo_flatfeeservicetype_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
    public string? FeeActivityTemplate_Type { get; init; }

    [JsonPropertyName("_curo_utbmstaskcode_value")]
    public string? UtbmsTaskCode_Id { get; init; }

    [JsonPropertyName("_curo_utbmstaskcode_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
    public string? UtbmsTaskCode_Type { get; init; }

    [JsonPropertyName("_curo_utbmsactivitycode_value")]
    public string? UtbmsActivityCode_Id { get; init; }

    [JsonPropertyName("_curo_utbmsactivitycode_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
    public string? UtbmsActivityCode_Type { get; init; }

    [JsonPropertyName("curo_amount")]
    public decimal? Amount { get; init; }

    [JsonPropertyName("curo_amount_base")]
    public decimal? Amount_Base { get; init; }

    [JsonPropertyName("curo_markupmarkdown")]
    public decimal? Amount_Adjustment { get; init; }

    [JsonPropertyName("curo_markupmarkdown_base")]
    public decimal? Amount_Adjustment_Base { get; init; }

    [JsonPropertyName("curo_adjustedamount")]
    public decimal? Amount_Adjusted { get; init; }

    [JsonPropertyName("curo_adjustedamount_base")]
    public decimal? Amount_Adjusted_Base { get; init; }

    [JsonPropertyName("curo_usedamount")]
    public decimal? Amount_Used { get; init; }

    /// <summary>
    /// Adds Subject to the base display; the ! only silences the nullable warning, so a row without
    /// a name still passes null to Add.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject!);
}
