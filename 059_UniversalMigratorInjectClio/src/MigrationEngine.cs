/*
 * Supplies the engine base class with this migration's custom phases: an ordered list of groups,
 * each naming the agent types to invoke. The first two groups are built with CreateLockedPhase and
 * hold the five authentication agents, then the API client info agent; every later group uses
 * CreatePhase. Agents for basic records such as tags, users, categories and custom field
 * definitions come earlier in the list than agents whose names refer to links between those
 * records, such as tag-related contacts or task entries assigned to users.
 */
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Inject.Clio.Agents;

namespace UniversalMigrator.Inject.Clio;

/// <summary>
/// Binds the shared engine base to this project's options and Localizer types; the phase list
/// override is its only member.
/// </summary>
internal class MigrationEngine
	: MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// The group that holds each InvokeAgent call fixes that agent's place in the list. The
	/// financial account agent and the two bot clicker agents sit after every contact, matter and
	/// document agent.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
	{
		// DocumentFileNoteAgent, DocumentFolderNoteAgent, FinancialAccountAgent and
		// ApiClientInfoAgent each have a group of their own, so no other agent shares those
		// groups.
		return CreatePhases([
			CreateLockedPhase([
				InvokeAgent<ApiClientAuthenticationAgent>(),
				InvokeAgent<AccessTokenAuthenticationAgent>(),
				InvokeAgent<BrowserAuthenticationAgent>(),
				InvokeAgent<BotClickerAuthenticationAgent>(),
				InvokeAgent<SessionTokenAuthenticationAgent>()
			]),
			CreateLockedPhase([InvokeAgent<ApiClientInfoAgent>()]),
			CreatePhase([InvokeAgent<UserBotClickerAgent>()]),
			CreatePhase([
				InvokeAgent<TagAgent>(),
				InvokeAgent<UserAgent>(),
				InvokeAgent<PracticeAreaAgent>(),
				InvokeAgent<CalendarEntryCategoryAgent>(),
				InvokeAgent<DocumentCategoryAgent>(),
				InvokeAgent<TaskEntryCategoryAgent>(),
				InvokeAgent<CustomFieldDefinitionAgent>(),
				InvokeAgent<TimeActivityTemplateAgent>(),
				InvokeAgent<ExpenseActivityTemplateAgent>(),
				InvokeAgent<FeeActivityTemplateAgent>()
			]),
			CreatePhase([
				InvokeAgent<ActivityTagAgent>(),
				InvokeAgent<ContactAgent>(),
				InvokeAgent<CustomFieldGroupAgent>(),
				InvokeAgent<CustomFieldDefinitionPicklistOptionAgent>(),
			]),
			CreatePhase([
				InvokeAgent<TagRelatedContactAgent>(),
				InvokeAgent<ContactRelatedContactAgent>(),
				InvokeAgent<CustomFieldGroupParticipatingCustomFieldDefinitionAgent>()
			]),
			CreatePhase([
				InvokeAgent<MatterAgent>(),
				InvokeAgent<ContactNoteAgent>()
			]),
			CreatePhase([
				InvokeAgent<TagRelatedMatterAgent>(),
				InvokeAgent<CalendarEntryAgent>(),
				InvokeAgent<CommunicationAgent>(),
				InvokeAgent<MatterNoteAgent>(),
				InvokeAgent<MatterParticipatingUserAgent>(),
				InvokeAgent<TaskEntryAgent>(),
				InvokeAgent<TextSnippetUserAgent>(),
				InvokeAgent<InvoiceAgent>(),
				InvokeAgent<TimeActivityAgent>(),
				InvokeAgent<ExpenseActivityAgent>(),
				InvokeAgent<FeeActivityAgent>()
			]),
			CreatePhase([
				InvokeAgent<ArInvoiceRelatedMatterAgent>(),
				InvokeAgent<TaskEntryAssignedToContactAgent>(),
				InvokeAgent<TaskEntryAssignedToUserAgent>(),
				InvokeAgent<TaskEntryRelatedMatterAgent>(),
				InvokeAgent<TaskEntryRelatedTaskEntryCategoryAgent>()
			]),
			CreatePhase([
				InvokeAgent<DocumentFileAgent>(),
				InvokeAgent<DocumentFolderAgent>()
			]),
			CreatePhase([
				InvokeAgent<ContactCustomFieldValueAgent>(),
				InvokeAgent<MatterCustomFieldValueAgent>(),
				InvokeAgent<DocumentFileCustomFieldValueAgent>()
			]),
			CreatePhase([InvokeAgent<DocumentFileNoteAgent>()]),
			CreatePhase([InvokeAgent<DocumentFolderNoteAgent>()]),
			CreatePhase([
				InvokeAgent<CommunicationRelatedDocumentFileAgent>(),
				InvokeAgent<CommunicationRelatedMatterAgent>(),
				InvokeAgent<CommunicationParticipatingContactAgent>(),
				InvokeAgent<CommunicationParticipatingUserAgent>(),
				InvokeAgent<CalendarEntryRelatedCalendarEntryCategoryAgent>(),
				InvokeAgent<CalendarEntryRelatedMatterAgent>(),
				InvokeAgent<CalendarEntryParticipatingContactAgent>(),
				InvokeAgent<CalendarEntryParticipatingUserAgent>()
			]),
			CreatePhase([InvokeAgent<FinancialAccountAgent>()]),
			CreatePhase([
				InvokeAgent<ContactEmailAddressAgent>(),
				InvokeAgent<ContactWebAddressAgent>(),
				InvokeAgent<ContactPostalAddressAgent>(),
				InvokeAgent<ContactMessengerAddressAgent>(),
				InvokeAgent<ContactPhoneNumberAgent>()
			]),
			CreatePhase([
				InvokeAgent<MatterParticipatingContactAgent>(),
				InvokeAgent<DamageAgent>()
			]),
			CreatePhase([
				InvokeAgent<GlActivityBotClickerAgent>(),
				InvokeAgent<InvoiceBotClickerAgent>()
			])
		]);
	}
}
