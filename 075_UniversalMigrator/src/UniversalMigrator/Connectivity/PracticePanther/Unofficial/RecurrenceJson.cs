/*
 * Holds a recurrence whose frequency defaults to zero when unset; the debugger display adds it,
 * cast to long?, as data.
 */
namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public record RecurrenceJson : JsonBase
{
    public long Frequency { get; init; }
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add((long?)Frequency);
}
