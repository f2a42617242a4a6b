/*
 * Holds one matter as an immutable record whose init-only properties are mostly nullable, so
 * absent values stay null. Its debugger display adds the project name and status string to the
 * base record's output. A separate static class supplies four status labels as regionalized text.
 */
using UniversalMigrator;

namespace UniversalMigrator.Connectivity.Bill4Time
{
    public record MatterJson
    : JsonBase<long>
    {
        public string? CustomId { get; init; }
        public string? ProjectName { get; init; }
        public string? Description { get; init; }
        public long? ClientId { get; init; }
        public string? ProjectType { get; init; }
        public string? Status { get; init; }
        public long? AssignedTo { get; init; }
        public string? BillingMethod { get; init; }
        public DateTimeOffset CreatedDate { get; init; }
        public DateTimeOffset? ClosedDate { get; init; }
        public CustomFieldsJson? CustomFields { get; init; }

        /// <summary>
        /// The base output is built first, so the name and status come after the base record's own
        /// entries, and either may be null.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(ProjectName)
                .Status.Add(Status);
    }

    public static class MatterJsonStatus
    {
        /// <summary>
        /// Each static get-only property with an initializer is created once with the class, so
        /// every read returns the same label instance.
        /// </summary>
        public static RegionalizedString Open { get; } = "Open".AsText();
        public static RegionalizedString Closed { get; } = "Closed".AsText();
        public static RegionalizedString ClosedPendingPayment { get; } = "Closed - Pending Payment".AsText();
        public static RegionalizedString Deleted { get; } = "Deleted".AsText();
    }
}
