/*
 * Base response records whose virtual Data payload lets subtypes rebind its JSON property name.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.CloudLex;

public record ResponseJson : JsonRecord
{
}

public record DataResponseJson<TJson> : ResponseJson
{
    public virtual TJson? Data { get; init; }
}
