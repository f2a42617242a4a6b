/*
 * Models one expense template row from a JSON response, taking its key from curo_mattercosttypeid
 * and its name from curo_name.
 */
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Tornedex;

/// <summary>
/// ExpenseActivityTemplateJson document from an HTTP response.
/// </summary>
public record ExpenseActivityTemplateJson : AuditBaseJson
{
    /// <summary>
    /// Appends Subject to the base debugger display so templates can be told apart by name.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject);

    [JsonPropertyName("curo_mattercosttypeid")]
    public override string? Id { get; init; }

    [JsonPropertyName("curo_name")]
    public string? Subject { get; init; }

}
