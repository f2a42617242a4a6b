/*
 * Models one expense row from a Dynamics-style Web API JSON response, binding each column name to
 * a typed init-only property for System.Text.Json. Lookup columns come in pairs: the _value field
 * holds the referenced record's id, and its lookuplogicalname annotation names that record's
 * table. One amount is non-nullable and is read through a private converter that turns JSON null
 * into zero.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Tornedex;

/// <summary>
/// ExpenseActivityJson document from an HTTP response.
/// </summary>
public record ExpenseActivityJson : AuditBaseJson
{
    /// <summary>
    /// Adds nothing to the base debugger display, unlike ExpenseActivityTemplateJson, which appends
    /// its Subject.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder);

    /// <summary>
    /// Overrides the base Id so the record's key is read from the curo_mattercostid column.
    /// </summary>
    [JsonPropertyName("curo_mattercostid")]
    public override string? Id { get; init; }

    [JsonPropertyName("curo_date")]
    public DateTimeOffset? Date { get; init; }

    [JsonPropertyName("curo_referencenumber")]
    public string? ReferenceCode { get; init; }

    [JsonPropertyName("curo_name")]
    public string? Subject { get; init; }

    [JsonPropertyName("curo_description")]
    public string? Description { get; init; }

    /// <summary>
    /// Id of the linked bill; Invoice_Type, read from the annotation below, names the table that id
    /// belongs to.
    /// </summary>
    [JsonPropertyName("_curo_billid_value")]
    public string? Invoice_Id { get; init; }

    [JsonPropertyName("_curo_billid_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
    public string? Invoice_Type { get; init; }

    [JsonPropertyName("_curo_matterid_value")]
    public string? Matter_Id { get; init; }

    [JsonPropertyName("_curo_matterid_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
    public string? Matter_Type { get; init; }

    [JsonPropertyName("_curo_utbmstaskcode_value")]
    public string? UtbmsTaskCode_Id { get; init; }

    [JsonPropertyName("_curo_utbmstaskcode_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
    public string? UtbmsTaskCode_Type { get; init; }

    [JsonPropertyName("_curo_utbmsactivitycode_value")]
    public string? UtbmsActivityCode_Id { get; init; }

    [JsonPropertyName("_curo_utbmsactivitycode_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
    public string? UtbmsActivityCode_Type { get; init; }

    [JsonPropertyName("_curo_utbmsexpensecode_value")]
    public string? UtbmsExpenseCode_Id { get; init; }

    [JsonPropertyName("_curo_utbmsexpensecode_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
    public string? UtbmsExpenseCode_Type { get; init; }

    /// <summary>
    /// Nullable, so a missing or null amount stays distinct from a real zero.
    /// </summary>
    [JsonPropertyName("curo_amount")]
    public decimal? Amount { get; init; }

    [JsonPropertyName("curo_amount_base")]
    public decimal? Amount_Base { get; init; }

    [JsonPropertyName("curo_markupmarkdown")]
    public decimal? Amount_Adjustment { get; init; }

    [JsonPropertyName("curo_markupmarkdown_base")]
    public decimal? Amount_Adjustment_Base { get; init; }

    /// <summary>
    /// Non-nullable, so a JSON null here would fail deserialization without the converter; with it,
    /// both null and an absent property give 0.
    /// </summary>
    [JsonPropertyName("curo_adjustedamount")]
    [JsonConverter(typeof(NullAsZeroDecimalConverter))]
    public decimal Amount_Adjusted { get; init; }

    [JsonPropertyName("curo_adjustedamount_base")]
    public decimal? Amount_Adjusted_Base { get; init; }

    [JsonPropertyName("curo_usedamount")]
    public decimal? Amount_Used { get; init; }

    /// <summary>
    /// Read maps a null token to 0m and otherwise calls GetDecimal, which throws for strings or
    /// other non-number tokens. Write always emits a number, so a value read from null is written
    /// back as 0, not null.
    /// </summary>
    private sealed class NullAsZeroDecimalConverter : JsonConverter<decimal>
    {
        public override decimal Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
            => reader.TokenType == JsonTokenType.Null ? 0m : reader.GetDecimal();

        public override void Write(Utf8JsonWriter writer, decimal value, JsonSerializerOptions options)
            => writer.WriteNumberValue(value);
    }
}
