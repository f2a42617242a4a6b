/*
 * Holds the settings of one extraction run as init-only properties and starts that run. The
 * properties are set in an object initializer when the record is made; the wizard's browser
 * sign-in, for example, sets only the licence engine, the shard and the browser option, and turns
 * on the last two with Enabled. InvokeAsync then creates a new MigrationEngine, passes it this
 * record with the logger and cancellation token, and returns the engine's results as an async
 * stream of objects. Because this is a record, a with expression can copy it with a few options
 * changed and leave the rest as they are.
 */
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Seltalio;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Seltalio;

/// <summary>
/// Options of one extraction run: how to sign in (a ready client, access tokens with their shard
/// and instance, user credentials or the browser), the key of the document service, and which
/// kinds of record are read. The document file version option carries the latest and the
/// historical versions.
/// </summary>
public record MigrationEngineOptions : ExtractorEngineOptionsBase
{
	/// <summary>
	/// Its type is generic over the connector's own ApiClient, so only a client of this connector
	/// fits here.
	/// </summary>
	public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }
	public Authorization_AccessTokens<ApiClientBaseToken> Authorization_AccessTokens { get; init; }
	/// <summary>
	/// The wizard's browser sign-in fills this option with the Shard chosen on the login form. That
	/// form offers Production and Staging and starts on Production, so a user who changes nothing
	/// signs in to Production.
	/// </summary>
	public Authorization_Shard<Shard> Authorization_Shard { get; init; }
	public Authorization_Scope<ApiClientBaseUris> Authorization_Scope { get; init; }
	public Authorization_Users Authorization_Users { get; init; }
	/// <summary>
	/// The browser sign-in sets this option together with the shard option. Its UrlInvoker comes
	/// from the form's authorization model, which is what opens the sign-in page.
	/// </summary>
	public Authorization_Browser Authorization_Browser { get; init; }
	/// <summary>
	/// This key is typed apart from the sign-in options above, so the document service can be keyed
	/// whichever way the main service is signed in to.
	/// </summary>
	public Authorization_DocRioApiKey Authorization_DocRioApiKey { get; init; }

	/// <summary>
	/// From here on, every Include option has a type of its own, so a kind of record is switched by
	/// its matching property alone.
	/// </summary>
	public Include_User Include_User { get; init; }
	public Include_PracticeArea Include_PracticeArea { get; init; }
	public Include_NoteCategory Include_NoteCategory { get; init; }
	/// <summary>
	/// The note category options come in a contact-note form and a matter-note form, so either side
	/// can be read without the other.
	/// </summary>
	public Include_NoteCategoryParticipatingContactNote Include_NoteCategoryParticipatingContactNote { get; init; }
	public Include_NoteCategoryParticipatingMatterNote Include_NoteCategoryParticipatingMatterNote { get; init; }
	public Include_UnmappedNote Include_UnmappedNote { get; init; }
	public Include_Contact Include_Contact { get; init; }
	public Include_ContactNote Include_ContactNote { get; init; }
	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }
	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }
	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; }
	public Include_ContactWebAddress Include_ContactWebAddress { get; init; }
	public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; }
	public Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { get; init; }
	public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; }
	public Include_Matter Include_Matter { get; init; }
	public Include_MatterNote Include_MatterNote { get; init; }
	public Include_MatterStage Include_MatterStage { get; init; }
	public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; }
	public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; }
	public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; }
	public Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { get; init; }
	public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; }
	public Include_CalendarEntry Include_CalendarEntry { get; init; }
	public Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { get; init; }
	public Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { get; init; }
	public Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { get; init; }
	public Include_TaskEntry Include_TaskEntry { get; init; }
	public Include_TaskEntryAssignedToContact Include_TaskEntryAssignedToContact { get; init; }
	public Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { get; init; }
	public Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { get; init; }
	public Include_ArInvoice Include_ArInvoice { get; init; }
	public Include_ArInvoiceRelatedContact Include_ArInvoiceRelatedContact { get; init; }
	public Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { get; init; }
	public Include_ActivityTag Include_ActivityTag { get; init; }
	public Include_ActivityTagCategory Include_ActivityTagCategory { get; init; }
	public Include_ActivityTagRelatedTimeActivity Include_ActivityTagRelatedTimeActivity { get; init; }
	public Include_ActivityTagRelatedExpenseActivity Include_ActivityTagRelatedExpenseActivity { get; init; }
	public Include_CustomObjectDefinition Include_CustomObjectDefinition { get; init; }
	/// <summary>
	/// This option is a separate type from Include_CustomObjectDefinition above, so it can be set
	/// on its own.
	/// </summary>
	public Include_CustomObjectDefinition_Name Include_CustomObjectDefinition_Name { get; init; }
	public Include_CustomObjectInstance Include_CustomObjectInstance { get; init; }
	public Include_CustomObjectCustomFieldDefinition Include_CustomObjectCustomFieldDefinition { get; init; }
	public Include_CustomObjectCustomFieldPreset Include_CustomObjectCustomFieldPreset { get; init; }
	public Include_CustomObjectCustomFieldValue Include_CustomObjectCustomFieldValue { get; init; }
	public Include_UnmappedRelationship Include_UnmappedRelationship { get; init; }
	public Include_TimeActivity Include_TimeActivity { get; init; }
	public Include_ExpenseActivity Include_ExpenseActivity { get; init; }
	public Include_GlBankAccount Include_GlBankAccount { get; init; }
	public Include_MatterTrustAccountBalance Include_MatterTrustAccountBalance { get; init; }
	public Include_RateClass Include_RateClass { get; init; }
	public Include_RateClassAssignedToMatter Include_RateClassAssignedToMatter { get; init; }
	public Include_RateClassParticipatingUser Include_RateClassParticipatingUser { get; init; }
	public Include_DocumentCategory Include_DocumentCategory { get; init; }
	public Include_DocumentFolder Include_DocumentFolder { get; init; }
	public Include_DocumentFile Include_DocumentFile { get; init; }
	public Include_DocumentFileVersion Include_DocumentFileVersion { get; init; }
	public Include_DocumentFileVersionNote Include_DocumentFileVersionNote { get; init; }
	/// <summary>
	/// Unlike its neighbours, this type names a cache path for document content rather than a kind
	/// of record.
	/// </summary>
	public Include_DocumentContent_CachePath Include_DocumentContent_CachePath { get; init; }
	public Include_Communication Include_Communication { get; init; }
	public Include_CommunicationRelatedContact Include_CommunicationRelatedContact { get; init; }
	public Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { get; init; }
	public Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { get; init; }
	public Include_CommunicationParticipatingContact Include_CommunicationParticipatingContact { get; init; }
	/// <summary>
	/// Besides users and contacts, communication participants can also be read as bare email
	/// addresses through this option.
	/// </summary>
	public Include_CommunicationParticipatingEmailAddress Include_CommunicationParticipatingEmailAddress { get; init; }
	public Include_Damage Include_Damage { get; init; }
	public Include_TimeActivityTemplate Include_TimeActivityTemplate { get; init; }
	/// <summary>
	/// This is the last option. Any option added after it must also be read by MigrationEngine,
	/// since InvokeAsync hands that engine this whole record.
	/// </summary>
	public Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { get; init; }

	/// <summary>
	/// Each call builds a fresh engine and hands it this record, so runs share no engine state.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
