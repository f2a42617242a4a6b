/*
 * Holds the settings for one extraction run and starts that run. The settings are grouped by
 * prefix: Authorization_ values, Include_ values and two Filter_ values that take slugs for
 * contacts and matters. All of them are init-only, so an instance cannot be changed once it is
 * built, and a variant is made with a with-expression. InvokeAsync passes the whole instance,
 * along with a logger and a cancellation token, to a new MigrationEngine and returns that engine's
 * stream of objects.
 */
using System.Collections.Generic;
using System.Threading;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ClioGrow;

using Framework;

namespace UniversalMigrator.Extract.ClioGrow
{
    /// <summary>
    /// As a record, it compares by value across every property here and in its base, which the
    /// language requires to be a record as well.
    /// </summary>
    public record MigrationEngineOptions : UniversalMigrator.Engine.ExtractorEngineOptionsBase
    {
        /// <summary>
        /// The generic arguments Shard and ApiClient fix the shard and client types that these
        /// authorization settings carry.
        /// </summary>
        public Authorization_Shard<Shard> Authorization_Shard { get; init; }
        public Authorization_BotClicker Authorization_BotClicker { get; init; }
        public Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { get; init; }
        public Authorization_SessionTokens Authorization_SessionTokens { get; init; }
        public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }
        public Include_Tag Include_Tag { get; init; }
        public Include_TagRelatedContact Include_TagRelatedContact { get; init; }
        public Include_PracticeArea Include_PracticeArea { get; init; }
        public Include_User Include_User { get; init; }
        public Include_ContactCategory Include_ContactCategory { get; init; }
        public Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { get; init; }
        public Include_Contact Include_Contact { get; init; }
        public Include_ContactNote Include_ContactNote { get; init; }
        public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }
        public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }
        public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; }
        public Include_ContactRelatedContact Include_ContactRelatedContact { get; init; }
        public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; }
        public Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { get; init; }
        public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; }
        public Include_MatterStage Include_MatterStage { get; init; }
        public Include_Matter Include_Matter { get; init; }
        public Include_MatterNote Include_MatterNote { get; init; }
        public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; }
        public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; }
        public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; }
        public Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { get; init; }
        public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; }
        public Include_DocumentFile Include_DocumentFile { get; init; }
        public Include_DocumentFileVersion Include_DocumentFileVersion { get; init; }
        /// <summary>
        /// The latest version of each matter document (MatterDocumentFileAgent), with its content where
        /// Include_DocumentContent is set.
        /// </summary>
        public Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { get; init; }
        /// <summary>
        /// The property is named Include_DocumentContent even though its type is
        /// Include_DocumentContent_CachePath, and the summary above refers to it by the property
        /// name.
        /// </summary>
        public Include_DocumentContent_CachePath Include_DocumentContent { get; init; }
        public Include_Communication Include_Communication { get; init; }
        public Include_CommunicationParticipatingContact Include_CommunicationParticipatingContact { get; init; }
        public Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { get; init; }
        public Include_CommunicationParticipatingPhoneNumber Include_CommunicationParticipatingPhoneNumber { get; init; }
        public Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { get; init; }
        public Include_CalendarEntry Include_CalendarEntry { get; init; }
        public Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { get; init; }
        public Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { get; init; }
        public Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { get; init; }
        public Include_TaskEntry Include_TaskEntry { get; init; }
        public Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { get; init; }
        public Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact { get; init; }
        public Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { get; init; }
        /// <summary>
        /// Keyed by string slugs and typed against ContactJson; Filter_Matter_Slugs below does the
        /// same for MatterJson.
        /// </summary>
        public Filter_Ids<ContactJson, string> Filter_Contact_Slugs { get; init; }
        public Filter_Ids<MatterJson, string> Filter_Matter_Slugs { get; init; }

        /// <summary>
        /// Being parameterless lets callers build an instance with object-initializer syntax, which
        /// is how the init-only properties get set.
        /// </summary>
        public MigrationEngineOptions() : base() { }

        /// <summary>
        /// Each call builds a fresh MigrationEngine, so no engine state carries over between
        /// invocations. Logger and Token are passed through unchanged, and the engine's sequence is
        /// returned as it is, with no buffering here.
        /// </summary>
        public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
    }
}
