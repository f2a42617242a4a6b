/*
 * Carries what one extraction run needs, the sign-in and one switch per record kind or link kind,
 * and hands itself to a new MigrationEngine when invoked. The Authorization_ members offer several
 * ways to reach the service: ready clients, access tokens with their shard, or a browser sign-in
 * with its profile folder. Agents such as CalendarEntryAgent hold the option types they need and
 * check each with IsEnabled before writing the matching packet.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.DynamicsBase;
using UniversalMigrator.Connectivity.Tornedex;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Tornedex;

/// <summary>
/// Options for one extraction run against the practice-management service on the CRM platform: how
/// to sign in and which record kinds to extract. A setting left out stays null, and the agents that
/// read it stay off.
/// </summary>
public record MigrationEngineOptions
	: ExtractorEngineOptionsBase
{
	/// <summary>
	/// The clients signed in by the desktop form.
	/// </summary>
	public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }

	/// <summary>
	/// Session tokens to sign in with, on the shard below.
	/// </summary>
	public Authorization_AccessTokens<ApiClientToken> Authorization_AccessTokens { get; init; }

	/// <summary>
	/// The organisation's host the access tokens belong to.
	/// </summary>
	public Authorization_Shard<Shard> Authorization_Shard { get; init; }

	/// <summary>
	/// Sign-in through a browser, whose profile is kept in the cache path below.
	/// </summary>
	public Authorization_BotClicker Authorization_BotClicker { get; init; }

	/// <summary>
	/// The folder holding the profile of the browser that Authorization_BotClicker signs in with.
	/// </summary>
	public Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { get; init; }

	/// <summary>
	/// Read by SystemUserAgent; with it off, that agent writes nothing for any system user.
	/// </summary>
	public Include_User Include_User { get; init; }

	public Include_UserCategory Include_UserCategory { get; init; }

	public Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { get; init; }

	public Include_Contact Include_Contact { get; init; }

	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }

	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }

	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; }

	public Include_ContactWebAddress Include_ContactWebAddress { get; init; }

	public Include_ContactSocialAddress Include_ContactSocialAddress { get; init; }

	/// <summary>
	/// AnnotationExtractor turns a note into a contact note only when its Include flag is set and
	/// the note is about a contact or an account, so account notes are filed under contacts too.
	/// </summary>
	public Include_ContactNote Include_ContactNote { get; init; }

	public Include_ContactRelatedContact Include_ContactRelatedContact { get; init; }

	public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; }

	/// <summary>
	/// Read by GenderPicklistAgent and MaritalStatusPicklistAgent, which turn the gender and
	/// marital status choices into presets of contact custom fields; both write nothing while it is
	/// off.
	/// </summary>
	public Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { get; init; }

	public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; }

	public Include_PracticeArea Include_PracticeArea { get; init; }

	public Include_Matter Include_Matter { get; init; }

	/// <summary>
	/// Localized.MatterStage names the option set, the matter status reason, whose choices are the
	/// matter stages.
	/// </summary>
	public Include_MatterStage Include_MatterStage { get; init; }

	public Include_MatterNote Include_MatterNote { get; init; }

	public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; }

	public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; }

	public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; }

	public Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { get; init; }

	public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; }

	public Include_UnmappedRelationship Include_UnmappedRelationship { get; init; }

	/// <summary>
	/// Read by CalendarEntryAgent together with the category-participation and related-matter
	/// options below; each gates its own packet, so with only this one off an appointment still
	/// yields its two links.
	/// </summary>
	public Include_CalendarEntry Include_CalendarEntry { get; init; }

	/// <summary>
	/// Read by CalendarEntryCategoryAgent, one category per appointment type; it does not gate the
	/// appointments' links to categories.
	/// </summary>
	public Include_CalendarEntryCategory Include_CalendarEntryCategory { get; init; }

	public Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { get; init; }

	public Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { get; init; }

	public Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { get; init; }

	public Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { get; init; }

	public Include_CalendarEntryParticipatingEmailAddress Include_CalendarEntryParticipatingEmailAddress { get; init; }

	public Include_TaskEntry Include_TaskEntry { get; init; }

	public Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { get; init; }

	public Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact { get; init; }

	public Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { get; init; }

	public Include_Communication Include_Communication { get; init; }

	/// <summary>
	/// This option and the next cover the two kinds in CommunicationRelatedMapTypes, contacts and
	/// matters, each giving one link id per communication.
	/// </summary>
	public Include_CommunicationRelatedContact Include_CommunicationRelatedContact { get; init; }

	public Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { get; init; }

	public Include_CommunicationParticipatingContact Include_CommunicationParticipatingContact { get; init; }

	public Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { get; init; }

	public Include_CommunicationParticipatingEmailAddress Include_CommunicationParticipatingEmailAddress { get; init; }

	public Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile { get; init; }

	/// <summary>
	/// These two and the cache path below have the same types as the options in
	/// AnnotationExtractor.DocumentContentAgentBase, which pairs them with the call that downloads
	/// a note's attached file.
	/// </summary>
	public Include_DocumentFile Include_DocumentFile { get; init; }

	public Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { get; init; }

	/// <summary>
	/// The folder the attachments' content is downloaded into.
	/// </summary>
	public Include_DocumentContent_CachePath Include_DocumentContent_CachePath { get; init; }

	public Include_RateClass Include_RateClass { get; init; }

	public Include_RateClassAssignedToMatter Include_RateClassAssignedToMatter { get; init; }

	public Include_RateClassParticipatingUser Include_RateClassParticipatingUser { get; init; }

	public Include_ActivityTag Include_ActivityTag { get; init; }

	public Include_ActivityTagRelatedTimeActivity Include_ActivityTagRelatedTimeActivity { get; init; }

	public Include_ActivityTagRelatedExpenseActivity Include_ActivityTagRelatedExpenseActivity { get; init; }

	public Include_ActivityTagRelatedFeeActivity Include_ActivityTagRelatedFeeActivity { get; init; }

	public Include_TimeActivity Include_TimeActivity { get; init; }

	public Include_TimeActivityTemplate Include_TimeActivityTemplate { get; init; }

	public Include_ExpenseActivity Include_ExpenseActivity { get; init; }

	public Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { get; init; }

	public Include_FeeActivity Include_FeeActivity { get; init; }

	public Include_FeeActivityTemplate Include_FeeActivityTemplate { get; init; }

	public Include_ArInvoice Include_ArInvoice { get; init; }

	public Include_ArInvoiceRelatedContact Include_ArInvoiceRelatedContact { get; init; }

	public Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { get; init; }

	public Include_ArPayment Include_ArPayment { get; init; }

	public Include_ArPaymentAllocation Include_ArPaymentAllocation { get; init; }

	public Include_GlBankAccount Include_GlBankAccount { get; init; }

	/// <summary>
	/// Also keeps the e-mails as unmapped records, for checking a run.
	/// </summary>
	public Include_TestCode Include_TestCode { get; init; }

	/// <summary>
	/// Hands these options to a fresh MigrationEngine; results stream as the caller enumerates them.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(global::Framework.ILogger Logger, CancellationToken Token)
	{
		// Each call builds its own engine; this record is passed as it is, so a host's derived
		// options reach the engine with all their members.
		return new MigrationEngine().InvokeAsync(this, Logger, Token);
	}
}
