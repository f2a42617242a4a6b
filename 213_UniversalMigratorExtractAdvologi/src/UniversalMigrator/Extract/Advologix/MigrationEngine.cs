/*
 * Lays out the Advologix extract run as three phases in a fixed order: the five sign-in agents,
 * then the client-info agent, then every extraction agent. The first two phases are built with
 * CreateLockedPhase and the last with CreatePhase. The override below supplies these phases to
 * MigrationEngineBase.
 */
using UniversalMigrator.Common.Advologix.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Advologix.Agents;

namespace UniversalMigrator.Extract.Advologix;

/// <summary>
/// Localizer as the second type argument ties these agents to the display names in Localizer, whose
/// entries match the InvokeAgent calls below one for one. ApiClientInfoAgent stands alone in the
/// middle phase, after every sign-in agent and before any extraction agent.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Sign-in and client info run locked before the extraction, whose agents read through the
	/// default client that these phases resolve.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreateLockedPhase(
			InvokeAgent<ApiClientAuthenticationAgent>(),
			InvokeAgent<AccessTokenAuthenticationAgent>(),
			InvokeAgent<UserAuthenticationAgent>(),
			InvokeAgent<BrowserAuthenticationAgent>(),
			InvokeAgent<BotClickerAuthenticationAgent>()),
		CreateLockedPhase(
			InvokeAgent<ApiClientInfoAgent>()),
		CreatePhase(
			InvokeAgent<StaticDataAgent>(),
			InvokeAgent<UserAgent>(),
			InvokeAgent<ContactAgent>(),
			InvokeAgent<PracticeAreaAgent>(),
			InvokeAgent<MatterStageAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<MatterParticipatingContactAgent>(),
			InvokeAgent<NoteCategoryAgent>(),
			InvokeAgent<NoteAgent>(),
			InvokeAgent<CustomFieldDefinitionAgent>(),
			InvokeAgent<CustomObjectAgent>(),
			InvokeAgent<ActivityTagCategoryAgent>(),
			InvokeAgent<ActivityTagAgent>(),
			InvokeAgent<TimeActivityAgent>(),
			InvokeAgent<ExpenseActivityAgent>(),
			InvokeAgent<RateClassParticipatingUserAgent>(),
			InvokeAgent<CalendarEntryAgent>(),
			InvokeAgent<CalendarEntryParticipantAgent>(),
			InvokeAgent<TaskEntryAgent>(),
			InvokeAgent<CommunicationAgent>(),
			InvokeAgent<CommunicationParticipantAgent>(),
			InvokeAgent<ContentWorkspaceAgent>(),
			InvokeAgent<ContentFolderAgent>(),
			InvokeAgent<ContentDocumentAgent>(),
			InvokeAgent<ContentDocumentLinkAgent>(),
			InvokeAgent<ContentVersionAgent>(),
			InvokeAgent<ContentVersionCommentAgent>()));
}
