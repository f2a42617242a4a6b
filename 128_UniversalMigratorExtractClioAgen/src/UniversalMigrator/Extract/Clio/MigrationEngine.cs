/*
 * Lists the Clio extraction as three phases passed in order to CreatePhases. The first is a locked
 * phase holding all five sign-in agents, the second a locked phase holding only the client info
 * agent, and the third one plain phase holding every extracting agent. A new sign-in method
 * belongs in the first phase and a new extracting agent in the last. Within the last phase the
 * agents are listed roughly by area: static data, offices and users, custom fields, contacts,
 * matters, notes and communications, calendar and tasks, documents, then billing, snippets and
 * case records.
 */
using System.Collections.Generic;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Clio.Agents;

namespace UniversalMigrator.Extract.Clio;

/// <summary>
/// The Localizer argument supplies display names for several agents below, including every sign-in
/// agent.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Sign-in and client info run locked before the extraction: every agent reads the service
	/// through the default client these phases resolve, and fills its caches through that client's
	/// synchronizers. The extracting agents depend on no output of each other, so they share one
	/// phase.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreateLockedPhase(
			InvokeAgent<ApiClientAuthenticationAgent>(),
			InvokeAgent<AccessTokenAuthenticationAgent>(),
			InvokeAgent<SessionTokenAuthenticationAgent>(),
			InvokeAgent<BrowserAuthenticationAgent>(),
			InvokeAgent<BotClickerAuthenticationAgent>()),
		CreateLockedPhase(
			InvokeAgent<ApiClientInfoAgent>()),
		CreatePhase(
			InvokeAgent<StaticDataAgent>(),
			InvokeAgent<OfficeAgent>(),
			InvokeAgent<UserAgent>(),
			InvokeAgent<UserContactAgent>(),
			InvokeAgent<GroupAgent>(),
			InvokeAgent<RateClassAgent>(),
			InvokeAgent<TagAgent>(),
			InvokeAgent<CustomFieldDefinitionAgent>(),
			InvokeAgent<CustomFieldGroupAgent>(),
			InvokeAgent<ContactAgent>(),
			InvokeAgent<BankAccountAgent>(),
			InvokeAgent<ContactTrustAccountBalanceAgent>(),
			InvokeAgent<PracticeAreaAgent>(),
			InvokeAgent<MatterStageAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<MatterParticipatingContactAgent>(),
			InvokeAgent<MatterTrustAccountBalanceAgent>(),
			InvokeAgent<NoteAgent>(),
			InvokeAgent<CommunicationAgent>(),
			InvokeAgent<ConversationAgent>(),
			InvokeAgent<ClientPortalCommunicationAgent>(),
			InvokeAgent<CalendarEntryAgent>(),
			InvokeAgent<TaskEntryCategoryAgent>(),
			InvokeAgent<TaskEntryAgent>(),
			InvokeAgent<ReminderAgent>(),
			InvokeAgent<DocumentCategoryAgent>(),
			InvokeAgent<DocumentFolderAgent>(),
			InvokeAgent<DocumentFileAgent>(),
			InvokeAgent<DocumentFileTemplateAgent>(),
			InvokeAgent<DocumentFileVersionNoteAgent>(),
			InvokeAgent<TimeActivityTemplateAgent>(),
			InvokeAgent<ExpenseActivityTemplateAgent>(),
			InvokeAgent<FeeActivityTemplateAgent>(),
			InvokeAgent<InvoiceAgent>(),
			InvokeAgent<DocumentFileInvoiceAgent>(),
			InvokeAgent<InvoicePaymentAgent>(),
			InvokeAgent<InvoicePaymentAllocationAgent>(),
			InvokeAgent<BilledLineItemAgent>(),
			InvokeAgent<UnbilledActivityAgent>(),
			InvokeAgent<TextSnippetAgent>(),
			InvokeAgent<DamageAgent>(),
			InvokeAgent<MedicalRecordAgent>()));
}
