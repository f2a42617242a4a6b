/*
 * Response envelope: each response carries a status with a code, message and optional error list,
 * and the generic form adds a typed Data payload.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.TimeSolv;

public record ResponseJson
    : DisplayRecord
{
    public ResponseStatusJson Status { get; init; }
}

public record ResponseJson<TData>
    : ResponseJson
{
    public TData? Data { get; init; }
}

public record ResponseStatusJson
    : DisplayRecord
{
    public long ResponseCode { get; init; }
    public string Message { get; init; }
    public ImmutableArray<string>? Errors { get; init; }

    /// <summary>
    /// Debugger text uses ResponseCode as the id and Message as the data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add((long?)ResponseCode)
            .Data.Add(Message);
}
