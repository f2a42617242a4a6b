/*
 * Holds one fee activity template row with its default amount and its currency lookup, pairing
 * each lookup's id with its table name. Amount and Amount_Base are not nullable here, so with
 * System.Text.Json a missing column leaves 0 and a JSON null fails deserialization.
 */
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Tornedex;

public record FeeActivityTemplateJson : AuditBaseJson
{
    [JsonPropertyName("curo_flatfeeservicetypeid")]
    public override string? Id { get; init; }

    [JsonPropertyName("curo_name")]
    public string? Subject { get; init; }

    [JsonPropertyName("curo_description")]
    public string? Description { get; init; }

    [JsonPropertyName("curo_amount")]
    public decimal Amount { get; init; }

    [JsonPropertyName("curo_amount_base")]
    public decimal Amount_Base { get; init; }

    [JsonPropertyName("_transactioncurrencyid_value")]
    public string? Currency_Id { get; init; }

    [JsonPropertyName("_transactioncurrencyid_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
    public string? Currency_Type { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject!);
}
