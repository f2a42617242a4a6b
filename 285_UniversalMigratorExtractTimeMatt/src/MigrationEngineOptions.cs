/*
 * Holds the settings for one extract run and starts that run. The record carries one init-only
 * property for each Include_ type, and its InvokeAsync override builds a fresh MigrationEngine and
 * hands it this record together with the caller's logger and cancellation token. Because every
 * property here is init-only, all of these settings are fixed when the record is created, through
 * an object initializer or a with-expression, before InvokeAsync is called. The engine's
 * asynchronous stream of objects is returned to the caller as it is.
 */
using Framework;
using Framework.Settings;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeMatters;

/// <summary>
/// As a record, two instances compare equal when these properties and the inherited ones match. A
/// with-expression copies an instance with chosen properties changed, so a variant run can be set
/// up without altering the original options.
/// </summary>
public record MigrationEngineOptions :
    TargetMigrationEngineOptionsBase
{
    /// <summary>
    /// None of these properties has an initializer, so each starts at the default of its type: null
    /// for a reference type, or the zero value for a struct. Any setting left out of the object
    /// initializer reaches the engine with that default.
    /// </summary>
    public Include_User Include_User { get; init; }
    public Include_PracticeArea Include_PracticeArea { get; init; }
    public Include_Contact Include_Contact { get; init; }
    public Include_ContactCategory Include_ContactCategory { get; init; }
    public Include_ContactCategoryParticipatingContact
        Include_ContactCategoryParticipatingContact
    { get; init; }
    public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }
    public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }
    public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; }
    public Include_ContactWebAddress Include_ContactWebAddress { get; init; }
    public Include_ContactNote Include_ContactNote { get; init; }
    public Include_ContactCustomFieldDefinition
        Include_ContactCustomFieldDefinition
    { get; init; }
    public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; }
    public Include_MatterCategory Include_MatterCategory { get; init; }
    public Include_MatterCategoryParticipatingMatter
        Include_MatterCategoryParticipatingMatter
    { get; init; }
    public Include_Matter Include_Matter { get; init; }
    public Include_MatterStage Include_MatterStage { get; init; }
    public Include_MatterNote Include_MatterNote { get; init; }
    public Include_MatterParticipatingContact Include_MatterParticipatingContact
    { get; init; }
    public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; }
    public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition
    { get; init; }
    public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; }
    public Include_ArInvoice Include_ArInvoice { get; init; }
    public Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { get; init; }
    public Include_TimeActivityTemplate Include_TimeActivityTemplate { get; init; }
    public Include_TimeActivity Include_TimeActivity { get; init; }
    public Include_TimeActivityCustomFieldDefinition
        Include_TimeActivityCustomFieldDefinition
    { get; init; }
    public Include_TimeActivityCustomFieldValue Include_TimeActivityCustomFieldValue
    { get; init; }
    public Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { get; init; }
    public Include_ExpenseActivity Include_ExpenseActivity { get; init; }
    public Include_ExpenseActivityCustomFieldDefinition
        Include_ExpenseActivityCustomFieldDefinition
    { get; init; }
    public Include_ExpenseActivityCustomFieldValue
        Include_ExpenseActivityCustomFieldValue
    { get; init; }
    public Include_RateClass Include_RateClass { get; init; }
    public Include_RateClassParticipatingUser Include_RateClassParticipatingUser
    { get; init; }
    public Include_CalendarEntry Include_CalendarEntry { get; init; }
    public Include_CalendarEntryRelatedContact Include_CalendarEntryRelatedContact
    { get; init; }
    public Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter
    { get; init; }
    public Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser
    { get; init; }
    public Include_CalendarEntryCustomFieldDefinition
        Include_CalendarEntryCustomFieldDefinition
    { get; init; }
    public Include_CalendarEntryCustomFieldValue Include_CalendarEntryCustomFieldValue
    { get; init; }
    public Include_TaskEntry Include_TaskEntry { get; init; }
    public Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact { get; init; }
    public Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { get; init; }
    public Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { get; init; }
    public Include_TaskEntryCustomFieldDefinition Include_TaskEntryCustomFieldDefinition
    { get; init; }
    public Include_TaskEntryCustomFieldValue Include_TaskEntryCustomFieldValue
    { get; init; }
    public Include_DocumentCategory Include_DocumentCategory { get; init; }
    public Include_DocumentFile Include_DocumentFile { get; init; }
    /// <summary>
    /// Of the document file versions, only the latest has a property here; no other version setting
    /// appears among these properties.
    /// </summary>
    public Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest
    { get; init; }
    public Include_Communication Include_Communication { get; init; }
    public Include_CommunicationParticipatingEmailAddress
        Include_CommunicationParticipatingEmailAddress
    { get; init; }
    public Include_CommunicationParticipatingPhoneNumber
        Include_CommunicationParticipatingPhoneNumber
    { get; init; }
    public Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter
    { get; init; }
    public Include_CommunicationRelatedDocumentFile
        Include_CommunicationRelatedDocumentFile
    { get; init; }
    public Include_EmailContent_RootPath Include_EmailContent_RootPath { get; init; }

    /// <summary>
    /// Chains only to the base constructor and sets nothing itself, so the starting values of
    /// inherited settings come from the base type.
    /// </summary>
    public MigrationEngineOptions()
    : base()
    {
    }

    /// <summary>
    /// Each call creates a new MigrationEngine, so no engine instance is shared between calls, even
    /// repeated calls on the same options. The method passes this record itself, so the engine
    /// receives exactly the values fixed at construction. It returns the engine's stream directly,
    /// without awaiting or buffering it here, and it passes the token through unchanged.
    /// </summary>
    public override
        System.Collections.Generic.IAsyncEnumerable<object>
    InvokeAsync(
        ILogger Logger,
        System.Threading.CancellationToken Token
    )
    => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
