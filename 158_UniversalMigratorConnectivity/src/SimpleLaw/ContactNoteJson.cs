/*
 * Holds one contact note as a record of init-only properties and extends the base debugger display
 * with the note's subject.
 */
namespace UniversalMigrator.Connectivity.SimpleLaw;

public record ContactNoteJson : JsonBase<string>
{
    public string? ParentName { get; init; }

    public string? ParentCode { get; init; }

    public NotePermissions Permissions { get; init; }

    public DateTimeOffset? Date { get; init; }

    public string? Subject { get; init; }

    public string? Description { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Subject goes into the Data section of the builder that the base call returns.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject);
    }
}
