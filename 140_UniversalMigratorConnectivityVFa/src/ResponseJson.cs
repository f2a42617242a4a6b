/*
 * Models the common response envelope of a success flag, a message and an optional log. The
 * generic subtype adds the typed Data payload, and the debugger display shows the message and the
 * success status.
 */
namespace UniversalMigrator.Connectivity.VFairs;

public record ResponseJson(): JsonRecord
{
    public bool Success { get; init; }

    public string Message { get; init; }

    public ImmutableArray<object>? Log { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(this.Message)
        .Status.IsSuccess(this.Success);
}

public record ResponseJson<TData>: ResponseJson
{
    public TData Data { get; init; }
}
