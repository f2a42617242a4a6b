/*
 * Holds the settings for one CenterBase extraction run and starts that run. The record builds on
 * ExtractorEngineOptionsBase and adds init-only Authorization_ and Include_ settings. Its
 * InvokeAsync override passes the whole record, together with a logger and a cancellation token,
 * to a newly created MigrationEngine and returns that engine's async stream of objects. Every
 * property is init-only, so values are fixed once the object is built, and altered copies come
 * from with-expressions.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CenterBase;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.CenterBase;

/// <summary>
/// The primary constructor is empty, so every setting arrives through an object initializer. As a
/// record deriving from another record, it gets value equality over its own properties and the
/// inherited ones.
/// </summary>
public record MigrationEngineOptions()
    : ExtractorEngineOptionsBase
{
    /// <summary>
    /// Three of the authorization settings are generic: this one is closed over Shard, the
    /// ApiClients one over ApiClient and the AccessTokens one over ApiClientToken.
    /// </summary>
    public Authorization_Shard<Shard> Authorization_Shard { get; init; }

    public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }

    public Authorization_BotClicker Authorization_BotClicker { get; init; }

    /// <summary>
    /// This is one of two settings with a CachePath suffix; the other is
    /// Include_DocumentContent_CachePath further down.
    /// </summary>
    public Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { get; init; }

    public Authorization_Users Authorization_Users { get; init; }

    public Authorization_AccessTokens<ApiClientToken> Authorization_AccessTokens { get; init; }

    /// <summary>
    /// Each Include_ property has its own type. Parent items such as Contact, Matter,
    /// CalendarEntry, TaskEntry, DocumentFile and Communication are listed beside their
    /// related-contact, related-matter, participating and assigned-to settings.
    /// </summary>
    public Include_CustomObjectDefinition Include_CustomObjectDefinition { get; init; }
    public Include_CustomObjectInstance Include_CustomObjectInstance { get; init; }
    public Include_User Include_User { get; init; }
    public Include_ContactCategory Include_ContactCategory { get; init; }
    public Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { get; init; }
    public Include_Contact Include_Contact { get; init; }
    public Include_ContactNote Include_ContactNote { get; init; }
    public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; }
    public Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { get; init; }
    public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; }
    public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }
    public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }
    public Include_ContactWebAddress Include_ContactWebAddress { get; init; }
    public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; }
    public Include_PracticeArea Include_PracticeArea { get; init; }
    public Include_MatterStage Include_MatterStage { get; init; }
    public Include_Matter Include_Matter { get; init; }
    public Include_MatterNote Include_MatterNote { get; init; }
    public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; }
    public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; }
    public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; }
    public Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { get; init; }
    public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; }
    public Include_ArInvoice Include_ArInvoice { get; init; }
    public Include_ArInvoiceRelatedContact Include_ArInvoiceRelatedContact { get; init; }
    public Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { get; init; }
    public Include_CalendarEntry Include_CalendarEntry { get; init; }
    public Include_CalendarEntryRelatedContact Include_CalendarEntryRelatedContact { get; init; }
    public Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { get; init; }
    public Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { get; init; }
    public Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { get; init; }
    public Include_TaskEntry Include_TaskEntry { get; init; }
    public Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact { get; init; }
    public Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { get; init; }
    public Include_TaskEntryAssignedToContact Include_TaskEntryAssignedToContact { get; init; }
    public Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { get; init; }
    public Include_ActivityTag Include_ActivityTag { get; init; }
    public Include_ActivityTagRelatedTimeActivity Include_ActivityTagRelatedTimeActivity { get; init; }
    public Include_ActivityTagRelatedExpenseActivity Include_ActivityTagRelatedExpenseActivity { get; init; }
    public Include_ActivityTagRelatedFeeActivity Include_ActivityTagRelatedFeeActivity { get; init; }
    public Include_TimeActivity Include_TimeActivity { get; init; }
    public Include_ExpenseActivity Include_ExpenseActivity { get; init; }
    public Include_FeeActivity Include_FeeActivity { get; init; }
    public Include_DocumentFolder Include_DocumentFolder { get; init; }
    public Include_DocumentFile Include_DocumentFile { get; init; }
    public Include_DocumentFileVersion Include_DocumentFileVersion { get; init; }
    public Include_DocumentFileVersionNote Include_DocumentFileVersionNote { get; init; }
    /// <summary>
    /// This is the only Include_ setting with a CachePath suffix, and it sits between the document
    /// file settings and the communication settings.
    /// </summary>
    public Include_DocumentContent_CachePath Include_DocumentContent_CachePath { get; init; }
    public Include_Communication Include_Communication { get; init; }
    public Include_CommunicationParticipatingEmailAddress Include_CommunicationParticipatingEmailAddress { get; init; }
    public Include_CommunicationRelatedContact Include_CommunicationRelatedContact { get; init; }
    public Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { get; init; }
    public Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile { get; init; }

    /// <summary>
    /// This overrides the base entry point. A new MigrationEngine is built on every call, so no
    /// engine instance is kept on this record or shared between calls. The record itself is handed
    /// to the engine as its configuration, and the items come back typed only as object.
    /// </summary>
    public override IAsyncEnumerable<object> InvokeAsync(
        Framework.ILogger Logger,
        CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
