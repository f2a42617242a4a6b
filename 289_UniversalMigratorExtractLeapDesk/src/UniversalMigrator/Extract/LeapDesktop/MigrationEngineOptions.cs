/*
 * Holds the settings for one LeapDesktop extraction run as an immutable record, and hands the
 * whole record to a new MigrationEngine when it runs. Each setting is an init-only property typed
 * by its own option type, so values are fixed once the object is built. A variant of a
 * configuration is therefore made with a with-expression rather than by assigning to an existing
 * instance. InvokeAsync is the only behaviour here: it forwards the options, logger and
 * cancellation token and returns the engine's stream of objects unchanged.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.TransactionSearch;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.LeapDesktop.Agents;
using UniversalMigrator.Storage;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator;

namespace UniversalMigrator.Extract.LeapDesktop;

/// <summary>
/// The attribute takes Include_MatterTrustAccountBalance as its type argument, a type that has no
/// property of its own in this record; what is done with it depends on the code that reads the
/// attribute.
/// </summary>
[DynamicallyIncludes<Include_MatterTrustAccountBalance>]
public record MigrationEngineOptions : ExtractorEngineOptionsBase
{
    /// <summary>
    /// In the Authorization_ group, four option types are generic and are closed over the
    /// LeapDesktop connectivity types ApiClient, Shard, AuthRequest and DeviceIdSource. The rest
    /// are plain option types.
    /// </summary>
    public Authorization_Users Authorization_Users { get; init; }
    public Authorization_UserCsv Authorization_UserCsv { get; init; }
    public Authorization_UserCsv_CachePath Authorization_UserCsv_CachePath { get; init; }
    public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }
    public Authorization_BotClicker Authorization_BotClicker { get; init; }
    public Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { get; init; }
    public Authorization_Shard<Shard> Authorization_Shard { get; init; }
    public Authorization_AccessTokens<AuthRequest> Authorization_AccessTokens { get; init; }
    public Authorization_Device<DeviceIdSource> Authorization_Device { get; init; }

    /// <summary>
    /// This diagnostic content cache path is its own setting, apart from the document content cache
    /// path further down, so the two can be set separately.
    /// </summary>
    public Include_DiagnosticContent_CachePath Include_DiagnosticContent_CachePath { get; init; }

    public Include_User Include_User { get; init; }

    public Include_Contact Include_Contact { get; init; }
    public Include_ContactNote Include_ContactNote { get; init; }
    public Include_ContactRelatedContact Include_ContactRelatedContact { get; init; }
    public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }
    public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }
    public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; }
    public Include_ContactWebAddress Include_ContactWebAddress { get; init; }
    public Include_ContactCustomFieldCategory Include_ContactCustomFieldCategory { get; init; }
    public Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition { get; init; }
    public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; }
    public Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { get; init; }
    public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; }

    public Include_PracticeArea Include_PracticeArea { get; init; }
    public Include_MatterCategory Include_MatterCategory { get; init; }
    public Include_MatterCategoryParticipatingMatter Include_MatterCategoryParticipatingMatter { get; init; }
    public Include_MatterStage Include_MatterStage { get; init; }
    public Include_Matter Include_Matter { get; init; }
    /// <summary>
    /// Matter inclusion is split across two settings, Include_Matter and Include_Matter_Via_Search.
    /// Either can be set on its own, and how they combine is decided by the engine that reads them.
    /// </summary>
    public Include_Matter_Via_Search Include_Matter_Via_Search { get; init; }
    /// <summary>
    /// Filter_Ids is closed over the record type it filters and its key type, here MatterPacket
    /// with string ids. The same generic is reused for invoices with InvoiceJson near the end.
    /// </summary>
    public Filter_Ids<MatterPacket, string> Filter_Matter_Ids { get; init; }
    public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; }
    public Include_MatterParticipatingContactCustomFieldCategory Include_MatterParticipatingContactCustomFieldCategory { get; init; }
    public Include_MatterParticipatingContactCustomFieldCategoryParticipatingCustomFieldDefinition Include_MatterParticipatingContactCustomFieldCategoryParticipatingCustomFieldDefinition { get; init; }
    public Include_MatterParticipatingContactCustomFieldDefinition Include_MatterParticipatingContactCustomFieldDefinition { get; init; }
    public Include_MatterParticipatingContactCustomFieldValue Include_MatterParticipatingContactCustomFieldValue { get; init; }
    public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; }
    public Include_MatterCustomFieldCategory Include_MatterCustomFieldCategory { get; init; }
    public Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition { get; init; }
    public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; }
    public Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { get; init; }
    public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; }
    public Include_MatterNote Include_MatterNote { get; init; }

    public Include_TimeActivityTemplate Include_TimeActivityTemplate { get; init; }
    public Include_FeeActivityTemplate Include_FeeActivityTemplate { get; init; }
    public Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { get; init; }
    /// <summary>
    /// This single date range sits beside the three activity includes rather than inside each one.
    /// All three activity kinds can therefore be read against the same setting.
    /// </summary>
    public Include_Activities_DateRange Include_Activities_DateRange { get; init; }
    public Include_TimeActivity Include_TimeActivity { get; init; }
    public Include_FeeActivity Include_FeeActivity { get; init; }
    public Include_ExpenseActivity Include_ExpenseActivity { get; init; }

    public Include_ArInvoice Include_ArInvoice { get; init; }
    /// <summary>
    /// The invoice date range is a separate property from Include_ArInvoice, so it can be set or
    /// left unset independently of the invoice include itself.
    /// </summary>
    public Include_ArInvoice_DateRange Include_ArInvoice_DateRange { get; init; }
    public Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { get; init; }

    public Include_CalendarEntry Include_CalendarEntry { get; init; }
    public Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { get; init; }
    public Include_TaskEntry Include_TaskEntry { get; init; }
    public Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { get; init; }
    public Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { get; init; }

    public Include_DocumentTemplate Include_DocumentTemplate { get; init; }
    public Include_DocumentFile Include_DocumentFile { get; init; }
    public Include_DocumentFileVersion Include_DocumentFileVersion { get; init; }
    /// <summary>
    /// Unlike its neighbours, the property name drops the _CachePath suffix that its type
    /// Include_DocumentContent_CachePath carries. Anything that sets or reads it by name must use
    /// Include_DocumentContent.
    /// </summary>
    public Include_DocumentContent_CachePath Include_DocumentContent { get; init; }
    public Include_DocumentFolder Include_DocumentFolder { get; init; }

    public Include_GlBankAccount Include_GlBankAccount { get; init; }
    public Include_GlCategory Include_GlCategory { get; init; }
    public Include_GlActivity Include_GlActivity { get; init; }

    public Include_PhysicalDocument Include_PhysicalDocument { get; init; }
    public Include_PhysicalFolder Include_PhysicalFolder { get; init; }
    public Include_UnmappedEntity Include_UnmappedEntity { get; init; }

    public Include_RateClass Include_RateClass { get; init; }
    public Include_RateClassAssignedToContact Include_RateClassAssignedToContact { get; init; }
    public Include_RateClassAssignedToMatter Include_RateClassAssignedToMatter { get; init; }
    public Include_RateClassParticipatingUser Include_RateClassParticipatingUser { get; init; }

    /// <summary>
    /// This invoice id filter reuses the Filter_Ids generic with InvoiceJson records and string
    /// keys, parallel to the matter filter above.
    /// </summary>
    public Filter_Ids<InvoiceJson, string> Filter_Invoice_Ids { get; init; }
    public Http_Requests_Per_Window Http_Requests_Per_Window { get; init; }
    public Include_TestCode Include_TestCode { get; init; }

    /// <summary>
    /// The Activate_ settings are grouped apart from the Include_ ones. The three DocumentFileAgent
    /// variants (Card, Precedent_Custom and Precedent_Default) are separate properties, so each can
    /// be set independently.
    /// </summary>
    public Activate_LibraryDocumentAgent Activate_LibraryDocumentAgent { get; init; }
    public Activate_DocumentContentAgent Activate_DocumentContentAgent { get; init; }
    public Activate_DocumentFileAgent_Card Activate_DocumentFileAgent_Card { get; init; }
    public Activate_DocumentFileAgent_Precedent_Custom Activate_DocumentFileAgent_Precedent_Custom { get; init; }
    public Activate_DocumentFileAgent_Precedent_Default Activate_DocumentFileAgent_Precedent_Default { get; init; }

    /// <summary>
    /// Each call constructs a new MigrationEngine, so no engine instance is shared between calls
    /// made through this method. The record itself is passed as this, and Logger and Token go
    /// through untouched. The returned IAsyncEnumerable is the engine's own sequence, with no
    /// wrapping or buffering added here.
    /// </summary>
    public override IAsyncEnumerable<object> InvokeAsync(
        Framework.ILogger Logger,
        CancellationToken Token
    ) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
