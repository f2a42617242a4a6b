/*
 * Holds one note logged against a matter, built on the base record with a string type argument
 * instead of the long used by matters and tasks.
 */
using UniversalMigrator;

namespace UniversalMigrator.Connectivity.Bill4Time
{
    public record MatterNoteJson : JsonBase<string>
    {
        public string? LogId { get; init; }
        public long? ProjectId { get; init; }
        public long? EmployeeId { get; init; }
        public string? NoteStatus { get; init; }
        public string? LogText { get; init; }
        public DateTimeOffset? LogDate { get; init; }

        /// <summary>
        /// Only the note text is added to the base display, and a null text is passed as it is.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(LogText);
    }
}
