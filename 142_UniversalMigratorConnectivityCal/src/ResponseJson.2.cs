using System.Text.Json;

namespace UniversalMigrator.Connectivity.Cal;

/// <summary>
/// Common wrapper for every API response, carrying the status.
/// </summary>
public record ResponseJson : JsonRecord
{
    public ResponseJsonStatus Status { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Status.Add((object)Status);
    }
}

/// <summary>
/// Adds the typed payload, which stays default when the response has no data.
/// </summary>
public record ResponseJson<T> : ResponseJson
{
    public T Data { get; init; }
}
