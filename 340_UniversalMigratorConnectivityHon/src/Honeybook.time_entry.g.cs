using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
using UniversalMigrator.Providers;

namespace UniversalMigrator.Connectivity.Honeybook
{
    /// <summary>
    ///     Represents the JSON structure of a single Honeybook time entry on a booking.
    /// </summary>
    [DebuggerDisplay("{" + nameof(Description) + "}")]
    [SuppressMessage("Documentation", "DocumentationText:MustHaveFullInheritdoc", Justification = "Remarks properly document inherited members")]
    public record TimeEntryJson : JsonBase
    {
        /// <summary>The description of the time entry.</summary>
        public string? Description { get; init; }

        /// <summary>The count of hours consumed.</summary>
        public decimal? Hours { get; init; }

        /// <summary>The hourly rate.</summary>
        public decimal? Rate { get; init; }

        /// <summary>A boolean flag indicating if the time entry is billable.</summary>
        public bool? Billable { get; init; }

        /// <summary>The day the time entry was completed.</summary>
        public DateTime? Completed_On { get; init; }

        /// <summary>The total amount.</summary>
        public decimal? Total_Amount { get; init; }

        /// <summary>The unique identifier of the project.</summary>
        public string? Project_Id { get; init; }

        /// <summary>The instant the time entry was invoiced.</summary>
        public DateTime? Invoiced_At { get; init; }

        /// <inheritdoc />
        /// <returns>The builder of the base record.</returns>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder);
        }
    }
}
