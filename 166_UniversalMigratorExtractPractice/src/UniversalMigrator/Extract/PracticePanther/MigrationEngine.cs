/*
 * Lays out the PracticePanther extraction as an ordered list of phases returned to
 * MigrationEngineBase. Two locked phases come first: one holds the sign-in agents and the other
 * the client-information agent. One ordinary phase then holds every extracting agent. Each agent
 * is named only by its type argument to InvokeAgent, and those same types are the keys Localizer
 * uses for display names, so the two closed MatterAgent forms must be written identically in both
 * places.
 */
using UniversalMigrator.Common.PracticePanther.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.PracticePanther.Agents;

namespace UniversalMigrator.Extract.PracticePanther;

/// <summary>
/// The engine is bound to its options type and to Localizer through the base's generic arguments. A
/// new record kind goes into the last phase as one more InvokeAgent call, and an active and
/// archived pair keeps the active agent first, as every pair here does.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Sign-in first, then the signed-in users, whose default client the caches read through; the
	/// extracting agents share the last phase, the active records of each kind before the archived
	/// ones that other records name.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreateLockedPhase(
			InvokeAgent<ApiClientAuthenticationAgent>(),
			InvokeAgent<AccessTokenAuthenticationAgent>(),
			InvokeAgent<RefreshTokenAuthenticationAgent>(),
			InvokeAgent<BrowserAuthenticationAgent>()),
		CreateLockedPhase(
			InvokeAgent<ApiClientInfoAgent>()),
		CreatePhase(
			InvokeAgent<StaticDataAgent>(),
			InvokeAgent<UserAgent_Active>(),
			InvokeAgent<UserAgent_Archived>(),
			InvokeAgent<PersonCustomFieldDefinitionAgent>(),
			InvokeAgent<CompanyCustomFieldDefinitionAgent>(),
			InvokeAgent<MatterCustomFieldDefinitionAgent>(),
			InvokeAgent<PersonContactAgent_Active>(),
			InvokeAgent<PersonContactAgent_Archived>(),
			InvokeAgent<CompanyContactAgent_Active>(),
			InvokeAgent<CompanyContactAgent_Archived>(),
			InvokeAgent<ContactNoteAgent>(),
			InvokeAgent<MatterAgent<MatterCache_Active, ActivePacketStatusProvider>>(),
			InvokeAgent<MatterAgent<MatterCache_Archived, ArchivedPacketStatusProvider>>(),
			InvokeAgent<MatterNoteAgent>(),
			InvokeAgent<MatterParticipatingContactAgent>(),
			InvokeAgent<CalendarEntryAgent>(),
			InvokeAgent<TaskEntryAgent>(),
			InvokeAgent<EmailCommunicationAgent>(),
			InvokeAgent<PhoneCommunicationAgent>(),
			InvokeAgent<MessageCommunicationAgent>(),
			InvokeAgent<DocumentFolderAgent>(),
			InvokeAgent<DocumentFileAgent>(),
			InvokeAgent<TimeActivityTemplateAgent_Active>(),
			InvokeAgent<TimeActivityTemplateAgent_Archived>(),
			InvokeAgent<ExpenseActivityTemplateAgent_Active>(),
			InvokeAgent<ExpenseActivityTemplateAgent_Archived>(),
			InvokeAgent<FeeActivityTemplateAgent_Active>(),
			InvokeAgent<FeeActivityTemplateAgent_Archived>(),
			InvokeAgent<TimeActivityAgent>(),
			InvokeAgent<ExpenseActivityAgent>(),
			InvokeAgent<FeeActivityAgent>(),
			InvokeAgent<FinancialAccountAgent>(),
			InvokeAgent<FinancialTransactionAgent>()));
}
