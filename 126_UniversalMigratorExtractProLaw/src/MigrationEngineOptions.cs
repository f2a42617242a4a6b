/*
 * Holds the settings of one extraction run from the legacy database and starts it. InvokeAsync
 * passes this whole record to a new MigrationEngine, which streams the results back under the
 * given logger and cancellation token. Because the properties are init-only, a configured instance
 * cannot change once built, and a variant has to be made with a with expression. Each switch is
 * read where needed, for example StaticDataAgent calls IsEnabled on its Include_Contact before it
 * writes anything.
 */
using Framework;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.ProLaw;

/// <summary>
/// The source database comes in Target_Database; each Include_* section switches on what its
/// agents write, and the two event switches say what the path of an event document holds.
/// </summary>
public record MigrationEngineOptions : TargetMigrationEngineOptionsBase
{
    /// <summary>
    /// Unlike the nullable sections of the PracticePanther options, every section here starts as a
    /// new instance of its own type. A section left out of the settings therefore still gives an
    /// object with that type's default state, not null. The sections are listed alphabetically by
    /// type name.
    /// </summary>
    public Include_ActivityTag Include_ActivityTag { get; init; } = new();
    public Include_ActivityTagCategory Include_ActivityTagCategory { get; init; } = new();
    public Include_ActivityTagRelatedExpenseActivity Include_ActivityTagRelatedExpenseActivity { get; init; } = new();
    public Include_ActivityTagRelatedTimeActivity Include_ActivityTagRelatedTimeActivity { get; init; } = new();
    public Include_ArInvoice Include_ArInvoice { get; init; } = new();
    public Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { get; init; } = new();
    public Include_CalendarEntry Include_CalendarEntry { get; init; } = new();
    public Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { get; init; } = new();
    public Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { get; init; } = new();
    /// <summary>
    /// StaticDataAgent writes its single intake contact only when this section reports IsEnabled.
    /// With the section off, that contact is never emitted.
    /// </summary>
    public Include_Contact Include_Contact { get; init; } = new();
    /// <summary>
    /// ContactCategoryAgent is declared with this section type. Its categories come from the
    /// distinct, non-blank category texts of the cached contacts, so a duplicate text gives only
    /// one category.
    /// </summary>
    public Include_ContactCategory Include_ContactCategory { get; init; } = new();
    public Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { get; init; } = new();
    public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; } = new();
    public Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { get; init; } = new();
    public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; } = new();
    public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; } = new();
    public Include_ContactNote Include_ContactNote { get; init; } = new();
    public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; } = new();
    /// <summary>
    /// ContactPostalAddressAgent is declared with this section type. Any address frame that fails
    /// validation is dropped by CreateIfValid rather than written.
    /// </summary>
    public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; } = new();
    public Include_ContactWebAddress Include_ContactWebAddress { get; init; } = new();
    public Include_CustomObjectCustomFieldDefinition Include_CustomObjectCustomFieldDefinition { get; init; } = new();
    public Include_CustomObjectCustomFieldPreset Include_CustomObjectCustomFieldPreset { get; init; } = new();
    public Include_CustomObjectCustomFieldValue Include_CustomObjectCustomFieldValue { get; init; } = new();
    public Include_CustomObjectDefinition Include_CustomObjectDefinition { get; init; } = new();
    public Include_CustomObjectInstance Include_CustomObjectInstance { get; init; } = new();
    public Include_CustomObjectInstanceRelatedContact Include_CustomObjectInstanceRelatedContact { get; init; } = new();
    public Include_CustomObjectInstanceRelatedMatter Include_CustomObjectInstanceRelatedMatter { get; init; } = new();
    public Include_DocumentCategory Include_DocumentCategory { get; init; } = new();
    public Include_DocumentFile Include_DocumentFile { get; init; } = new();
    public Include_DocumentFileNote Include_DocumentFileNote { get; init; } = new();
    public Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { get; init; } = new();
    public Include_ExpenseActivity Include_ExpenseActivity { get; init; } = new();
    public Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { get; init; } = new();
    public Include_GlBankAccount Include_GlBankAccount { get; init; } = new();
    public Include_Matter Include_Matter { get; init; } = new();
    public Include_MatterCategory Include_MatterCategory { get; init; } = new();
    public Include_MatterCategoryParticipatingMatter Include_MatterCategoryParticipatingMatter { get; init; } = new();
    public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; } = new();
    public Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { get; init; } = new();
    public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; } = new();
    public Include_MatterNote Include_MatterNote { get; init; } = new();
    public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; } = new();
    public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; } = new();
    public Include_MatterStage Include_MatterStage { get; init; } = new();
    public Include_MatterTrustAccountBalance Include_MatterTrustAccountBalance { get; init; } = new();
    public Include_PracticeArea Include_PracticeArea { get; init; } = new();
    public Include_TaskEntry Include_TaskEntry { get; init; } = new();
    public Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { get; init; } = new();
    public Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { get; init; } = new();
    public Include_TextSnippet Include_TextSnippet { get; init; } = new();
    public Include_TextSnippetAssignedToUser Include_TextSnippetAssignedToUser { get; init; } = new();
    public Include_TimeActivity Include_TimeActivity { get; init; } = new();
    public Include_TimeActivityTemplate Include_TimeActivityTemplate { get; init; } = new();
    public Include_User Include_User { get; init; } = new();
    public Include_UserCategory Include_UserCategory { get; init; } = new();
    public Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { get; init; } = new();
    /// <summary>
    /// Both event switches are plain bools that default to false. Neither part is added to an event
    /// document's path unless the settings turn it on.
    /// </summary>
    public bool Include_DocumentFile_Events_EventClass { get; init; }
    public bool Include_DocumentFile_Events_ParentName { get; init; }

    /// <summary>
    /// Each call starts a fresh engine over these options.
    /// </summary>
    public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
