/*
 * Holds one event attendee link as string ids and a string parent type.
 */
namespace UniversalMigrator.Connectivity.SimpleLaw;

public record EventAttendeeJson : JsonBase<string>
{
    public string? ParentId { get; init; }

    public string? ParentType { get; init; }

    public string? AttendeeId { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Adds nothing, so the display is exactly the base record's.
        return base.GetDebuggerDisplayBuilder(Builder);
    }
}
