/*
 * Holds a matter's archive details as an immutable record, with dates kept as strings, and adds
 * the archived flag to the debugger display built by DisplayRecord.
 */
namespace UniversalMigrator.Connectivity.Leap;


public record ArchiveJson : DisplayRecord
{
    public bool IsArchived { get; init; }
    public string? ArchiveNumber { get; init; }
    public string? ArchiveDate { get; init; }
    public string? BoxNumber { get; init; }
    public string? ArchivedBy { get; init; }
    public string? DateOfDestruction { get; init; }
    public string? Comments { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The base builder runs first, then the archived status goes after its parts.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Status.IsArchived(this.IsArchived)
        ;
    }
}
