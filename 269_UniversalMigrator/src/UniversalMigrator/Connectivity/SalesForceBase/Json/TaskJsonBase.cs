/*
 * Describes a Task as System.Text.Json reads or writes it, with typed subtype and call-type
 * fields, and extends the inherited debugger display with the type, subtype, subject, status and
 * priority.
 */
using System.Text.Json.Serialization;


namespace UniversalMigrator.Connectivity.SalesForceBase.Json
{
    public record TaskJsonBase : JsonBase
    {
        public string WhoId { get; init; } = null!;
        public string WhatId { get; init; } = null!;
        [JsonPropertyName("Type")] public string Type { get; init; } = null!;
        /// <summary>
        /// Not nullable, so when TaskSubType is missing the property keeps its type's default,
        /// whereas CallType stays null.
        /// </summary>
        [JsonPropertyName("TaskSubType")] public TaskJsonBaseTaskSubType TaskSubType { get; init; }
        public TaskJsonBaseCallType? CallType { get; init; }
        public DateTimeOffset? CompletedDateTime { get; init; }
        public DateTimeOffset? ActivityDate { get; init; }
        public string Email { get; init; } = null!;
        public string Phone { get; init; } = null!;
        [JsonPropertyName("Status")] public string Status { get; init; } = null!;
        [JsonPropertyName("Priority")] public string Priority { get; init; } = null!;
        public string Subject { get; init; } = null!;
        public string Description { get; init; } = null!;

        /// <summary>
        /// Calls the base builder first, so its entries are added before these are chained on.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
          => base.GetDebuggerDisplayBuilder(Builder)
              .Type.Add(Type)
              .Type.Add(TaskSubType)
              .Data.Add(Subject)
              .Status.Add(Status, Priority);
    }
}
