/*
 * Holds one task as immutable init-only data: text, links to a project, client and assignee, a
 * fixed due date beside several relative-due members, completion and deletion flags, creation
 * details and priority.
 */
namespace UniversalMigrator.Connectivity.Bill4Time
{
    public record TaskEntryJson
    : JsonBase<long>
    {
        public string? Title { get; init; }
        public string? Description { get; init; }
        public long? ProjectId { get; init; }
        public long? ClientId { get; init; }
        public long? Assignee { get; init; }
        public DateTimeOffset? DueDate { get; init; }
        public string? DueDateType { get; init; }
        public string? RelativeType { get; init; }
        public long? RelativeDueDays { get; init; }
        public string? RelativeDueDayType { get; init; }
        public long? RelativeTaskId { get; init; }
        /// <summary>
        /// Unlike the nullable members, these flags and CreatedBy and Priority cannot be null, so
        /// an unset value is left as false or zero.
        /// </summary>
        public bool IsDeleted { get; init; }
        public bool IsComplete { get; init; }
        public DateTimeOffset? CompletionDate { get; init; }
        public DateTimeOffset? CreationDate { get; init; }
        public long CreatedBy { get; init; }
        public long Priority { get; init; }
        /// <summary>
        /// Both the numeric Priority and this level are kept, and nothing here converts one into
        /// the other.
        /// </summary>
        public TaskEntryJsonPriority PriorityLevel { get; init; }

        /// <summary>
        /// Completion and deletion are both added as status, and the priority level goes last as a
        /// postfix.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Title)
                .Status.IsComplete(IsComplete)
                .Status.IsDeleted(IsDeleted)
                .Postfix.Add(PriorityLevel);
    }
}
