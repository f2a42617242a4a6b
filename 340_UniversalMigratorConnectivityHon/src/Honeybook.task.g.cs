using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
using UniversalMigrator.Providers;

namespace UniversalMigrator.Connectivity.Honeybook
{
    /// <summary>
    ///     Represents the JSON structure of a single Honeybook task entry on a booking.
    /// </summary>
    [DebuggerDisplay("{" + nameof(Task_Name) + "}")]
    [SuppressMessage("Documentation", "DocumentationText:MustHaveFullInheritdoc", Justification = "Remarks properly document inherited members")]
    public record TaskJson : JsonBase
    {
        /// <summary>The name of the task.</summary>
        public string Task_Name { get; init; }

        /// <summary>The due date of the task.</summary>
        public DateOnly? Due_Date { get; init; }

        /// <summary>The long form description of the project task.</summary>
        public string? Description { get; init; }

        /// <summary>The progress indicator for the task.</summary>
        public TaskEntryStage? Status { get; init; }

        /// <summary>The unique identifier of the project the task belongs to.</summary>
        public string? Project_Id { get; init; }

        /// <summary>The unique identifier of the workflow the task belongs to.</summary>
        public string? Workflow_Id { get; init; }

        /// <summary>The unique identifier of the email template the task belongs to.</summary>
        public string? Email_Template_Id { get; init; }

        /// <summary>The unique identifier of the task group the task belongs to.</summary>
        public string? Task_Group_Id { get; init; }

        /// <summary>A boolean value indicating if the task is past due.</summary>
        public bool? Is_Overdue { get; init; }

        /// <summary>The due time of the task.</summary>
        public TimeOnly? Due_Time { get; init; }

        /// <summary>A reference to the user assigned to the task.</summary>
        public JsonBase? Assignee { get; init; }

        /// <summary>A reference to the user who created the task.</summary>
        public JsonBase? Creator { get; init; }

        /// <summary>The instant the task was created.</summary>
        public DateTimeOffset Created_At { get; init; }

        /// <summary>The instant the task was updated.</summary>
        public DateTimeOffset Updated_At { get; init; }

        /// <inheritdoc />
        /// <returns>A builder containing `Task_Name` as a `Data` omission argument.</returns>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base
                .GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Task_Name);
        }
    }
}
