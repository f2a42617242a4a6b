/*
 * Common response envelope holding an optional meta block, status string and time stamp; its
 * debugger display extends the base display with Status.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LollyLaw;

public record ResponseJson : JsonRecord
{
    public ResponseJsonMeta? Meta { get; init; }

    public string? Status { get; init; }

    public DateTimeOffset? TimeStamp { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base
            .GetDebuggerDisplayBuilder(Builder)
            .Status.Add(Status);
    }
}
