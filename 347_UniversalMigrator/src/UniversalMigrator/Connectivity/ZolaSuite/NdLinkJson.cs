/*
 * Holds an ND link record with its cabinet and type; ExternalDmsEndpoint overwrites MatterId with
 * the requested id.
 */
using System;
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public record NdLinkJson : JsonRecord<String>
{
    public Int64 MatterId { get; init; }
    public String Cabinet { get; init; }
    public String Type { get; init; }
}
