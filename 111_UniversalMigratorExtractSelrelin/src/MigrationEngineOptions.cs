/*
 * Holds the settings for an extract run and starts that run with them. One settings object per
 * entity kind sits next to on/off flags for each activity source, and each flag has its own set of
 * activity types to convert that source into. InvokeAsync passes this whole record, with the
 * logger and cancellation token, to a new MigrationEngine. It returns the engine's asynchronous
 * stream of objects to the caller unchanged.
 */
using Framework;
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Selrelin
{
    /// <summary>
    /// As a record with init-only properties, it is meant to be configured once in an object
    /// initializer or copied with a `with` expression, instead of changed after it is built.
    /// </summary>
    public record MigrationEngineOptions : TargetMigrationEngineOptionsBase
    {
        /// <summary>
        /// Each entity settings property starts as a freshly constructed default instance, so code
        /// that reads its members gets no null unless an initializer sets null on purpose.
        /// </summary>
        public Include_PracticeArea Include_PracticeArea { get; init; } = new();
        public Include_User Include_User { get; init; } = new();
        public Include_Contact Include_Contact { get; init; } = new();
        public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; } = new();
        public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; } = new();
        public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; } = new();
        public Include_ContactNote Include_ContactNote { get; init; } = new();
        public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; } = new();
        public Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { get; init; } = new();
        public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; } = new();
        public Include_Matter Include_Matter { get; init; } = new();
        public Include_MatterStage Include_MatterStage { get; init; } = new();
        public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; } = new();
        public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; } = new();
        public Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { get; init; } = new();
        public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; } = new();
        public Include_DocumentCategory Include_DocumentCategory { get; init; } = new();
        public Include_DocumentFile Include_DocumentFile { get; init; } = new();
        public Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { get; init; } = new();
        public Include_DocumentContent_CachePath Include_DocumentContent_CachePath { get; init; } = new();
        public Include_TaskEntry Include_TaskEntry { get; init; } = new();
        public Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { get; init; } = new();
        public Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { get; init; } = new();
        public Include_MatterNote Include_MatterNote { get; init; } = new();
        public Include_TimeActivity_Unbilled Include_TimeActivity_Unbilled { get; init; } = new();
        public Include_CalendarEntry Include_CalendarEntry { get; init; } = new();
        public Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { get; init; } = new();
        public Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { get; init; } = new();
        /// <summary>
        /// These activity source flags default to false, so a source is left out unless
        /// configuration turns it on.
        /// </summary>
        public bool Include_Activities_Appointments { get; init; }
        public bool Include_Activities_LscOtherServices { get; init; }
        public bool Include_Activities_MailLogs { get; init; }
        public bool Include_Activities_MatterNotes { get; init; }
        public bool Include_Activities_Ticklers { get; init; }
        public bool Include_Activities_TimeEntries { get; init; }
        public bool Include_Activities_TimelineTasks { get; init; }
        /// <summary>
        /// Each conversion set starts as the shared empty immutable set instead of null, so it can
        /// be enumerated or tested with Contains without a null check. Being immutable, it is
        /// changed by assigning a whole new set through init, never by adding to it in place.
        /// </summary>
        public ImmutableHashSet<ConvertToActivityType> Include_Activities_Appointments_ConvertTo { get; init; } = ImmutableHashSet<ConvertToActivityType>.Empty;
        public ImmutableHashSet<ConvertToActivityType> Include_Activities_LscOtherServices_ConvertTo { get; init; } = ImmutableHashSet<ConvertToActivityType>.Empty;
        public ImmutableHashSet<ConvertToActivityType> Include_Activities_MailLogs_ConvertTo { get; init; } = ImmutableHashSet<ConvertToActivityType>.Empty;
        public ImmutableHashSet<ConvertToActivityType> Include_Activities_MatterNotes_ConvertTo { get; init; } = ImmutableHashSet<ConvertToActivityType>.Empty;
        public ImmutableHashSet<ConvertToActivityType> Include_Activities_Ticklers_ConvertTo { get; init; } = ImmutableHashSet<ConvertToActivityType>.Empty;
        public ImmutableHashSet<ConvertToActivityType> Include_Activities_TimeEntries_ConvertTo { get; init; } = ImmutableHashSet<ConvertToActivityType>.Empty;
        public ImmutableHashSet<ConvertToActivityType> Include_Activities_TimelineTasks_ConvertTo { get; init; } = ImmutableHashSet<ConvertToActivityType>.Empty;

        /// <summary>
        /// Each call creates its own MigrationEngine, so no engine instance is shared between runs.
        /// The token is passed through unchanged, so cancelling it reaches the engine's
        /// enumeration.
        /// </summary>
        public override System.Collections.Generic.IAsyncEnumerable<object> InvokeAsync(ILogger Logger, System.Threading.CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
    }
}
