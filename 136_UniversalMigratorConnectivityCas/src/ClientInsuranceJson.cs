/*
 * Ties the client-insurance query endpoint to its JSON record, which is keyed by a string id and
 * whose attributes carry only the nullable Created and Modified timestamps that satisfy ICreated
 * and IModified.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CasePeer;

public class ClientInsuranceEndpoint : QueryEndpoint<ClientInsuranceJson, string>
{
}

public record ClientInsuranceJson : JsonBase<string, ClientInsuranceJsonAttributes, ClientInsuranceJsonRelationships>
{
}

public record ClientInsuranceJsonAttributes : JsonRecord, ICreated, IModified
{
    [JsonPropertyName("Created")]
    public DateTimeOffset? Created { get; init; }
    [JsonPropertyName("Modified")]
    public DateTimeOffset? Modified { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
    {
        // Adds no fields of its own to the debugger text.
        return base.GetDebuggerDisplayBuilder( Builder );
    }
}
