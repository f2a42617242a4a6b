/*
 * Holds one note tied to a matter by its code and name, with permissions, an optional date, a
 * subject and remarks.
 */
namespace UniversalMigrator.Connectivity.SimpleLaw
{
    public record MatterNoteJson : JsonBase<string>
    {
        public string? MatterCode { get; init; }
        public string? MatterName { get; init; }
        public NotePermissions Permissions { get; init; }
        public DateTimeOffset? Date { get; init; }
        public string? Subject { get; init; }
        public string? Remarks { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // Adds nothing here, so the debugger display is exactly what the base builder
            // produces.
            return base.GetDebuggerDisplayBuilder(Builder)
                ;
        }
    }
}
