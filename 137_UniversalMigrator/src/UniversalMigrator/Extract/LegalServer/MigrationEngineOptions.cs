/*
 * Bundles the settings for one extraction run into an immutable record, then starts the run from
 * it. Init-only properties, each typed as one agent class, are set when the record is created.
 * InvokeAsync hands the whole record to a newly made MigrationEngine along with the logger and
 * cancellation token. The record adds no logic of its own: the engine reads the properties and
 * produces the stream the caller enumerates. Because the record derives from
 * ExtractorEngineOptionsBase and overrides InvokeAsync, code that holds only the base type can
 * start this run without knowing the concrete options.
 */
using UniversalMigrator.Engine;
using UniversalMigrator.Connectivity.LegalServer;
using UniversalMigrator.Agents;
using System.Collections.Generic;
using Framework;
using System.Collections.Immutable;
using System.Threading;

namespace UniversalMigrator.Extract.LegalServer;

/// <summary>
/// Because every property is init-only, an instance cannot be changed after creation. A variant is
/// made with a with expression, which copies every property and replaces only the ones named.
/// </summary>
public record MigrationEngineOptions : ExtractorEngineOptionsBase
{
    /// <summary>
    /// The Authorization properties can be set only in an object initializer or a with expression.
    /// A property left out keeps the default value of its type, and this record does no checking of
    /// its own.
    /// </summary>
    public UniversalMigrator.Agents.Authorization_Users Authorization_Users { get; init; }
    public UniversalMigrator.Agents.Authorization_AccessTokens Authorization_AccessTokens { get; init; }
    public UniversalMigrator.Agents.Authorization_ApiClients<UniversalMigrator.Connectivity.LegalServer.ApiClient> Authorization_ApiClients { get; init; }
    public UniversalMigrator.Agents.Authorization_Shard<UniversalMigrator.Connectivity.LegalServer.Shard> Authorization_Shard { get; init; }
    /// <summary>
    /// The Include properties, like the Authorization ones, are passed to the engine only as part
    /// of the whole record. Nothing here decides which of them must be set or how they are used.
    /// </summary>
    public UniversalMigrator.Agents.Include_User Include_User { get; init; }
    public UniversalMigrator.Agents.Include_ContactCategory Include_ContactCategory { get; init; }
    public UniversalMigrator.Agents.Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { get; init; }
    public UniversalMigrator.Agents.Include_Contact Include_Contact { get; init; }
    public UniversalMigrator.Agents.Include_ContactNote Include_ContactNote { get; init; }
    public UniversalMigrator.Agents.Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }
    public UniversalMigrator.Agents.Include_ContactPostalAddress Include_ContactPostalAddress { get; init; }
    public UniversalMigrator.Agents.Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }
    public UniversalMigrator.Agents.Include_ContactWebAddress Include_ContactWebAddress { get; init; }
    public UniversalMigrator.Agents.Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; }
    public UniversalMigrator.Agents.Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { get; init; }
    public UniversalMigrator.Agents.Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; }
    public UniversalMigrator.Agents.Include_Matter Include_Matter { get; init; }
    public UniversalMigrator.Agents.Include_MatterNote Include_MatterNote { get; init; }
    public UniversalMigrator.Agents.Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; }
    public UniversalMigrator.Agents.Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; }
    public UniversalMigrator.Agents.Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; }
    public UniversalMigrator.Agents.Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { get; init; }
    public UniversalMigrator.Agents.Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; }
    public UniversalMigrator.Agents.Include_DocumentCategory Include_DocumentCategory { get; init; }
    public UniversalMigrator.Agents.Include_DocumentFile Include_DocumentFile { get; init; }
    public UniversalMigrator.Agents.Include_DocumentFileNote Include_DocumentFileNote { get; init; }
    public UniversalMigrator.Agents.Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { get; init; }
    public UniversalMigrator.Agents.Include_DocumentContent_CachePath Include_DocumentContent_CachePath { get; init; }
    public UniversalMigrator.Agents.Include_TaskEntryCategory Include_TaskEntryCategory { get; init; }
    public UniversalMigrator.Agents.Include_TaskEntryCategoryParticipatingTaskEntry Include_TaskEntryCategoryParticipatingTaskEntry { get; init; }
    public UniversalMigrator.Agents.Include_TaskEntry Include_TaskEntry { get; init; }
    public UniversalMigrator.Agents.Include_TaskEntryNote Include_TaskEntryNote { get; init; }
    public UniversalMigrator.Agents.Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { get; init; }
    public UniversalMigrator.Agents.Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact { get; init; }
    public UniversalMigrator.Agents.Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { get; init; }
    public UniversalMigrator.Agents.Include_CalendarEntryCategory Include_CalendarEntryCategory { get; init; }
    public UniversalMigrator.Agents.Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { get; init; }
    public UniversalMigrator.Agents.Include_CalendarEntry Include_CalendarEntry { get; init; }
    public UniversalMigrator.Agents.Include_CalendarEntryNote Include_CalendarEntryNote { get; init; }
    public UniversalMigrator.Agents.Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { get; init; }
    public UniversalMigrator.Agents.Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { get; init; }

    /// <summary>
    /// Each call builds a new MigrationEngine, so no engine state carries from one call to the
    /// next. The same options record can still be passed to several calls.
    /// </summary>
    public override IAsyncEnumerable<object?> InvokeAsync(ILogger Logger, CancellationToken Token)
    {
        // The engine's async stream is returned as it is and is not enumerated here. The caller
        // drives enumeration, and cancellation depends on how the engine observes Token.
        return new MigrationEngine().InvokeAsync(this, Logger, Token);
    }
}
