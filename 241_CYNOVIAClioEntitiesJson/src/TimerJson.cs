/*
 * JSON record of a timer's start time and its activity reference, which every initializer must
 * set.
 */
using System.Runtime.CompilerServices;

namespace CYNOVIA.Clio.Entities.Json;

public record TimerJson : JsonBase<long, TimerJson>
{
    public DateTimeOffset Start_Time { get; init; }
    public required IdReferenceJson<long, ActivityJson> Activity { get; init; }
}
