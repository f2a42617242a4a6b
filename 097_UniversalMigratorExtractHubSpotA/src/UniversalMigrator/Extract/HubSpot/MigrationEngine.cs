/*
 * Lists the phases the HubSpot extractor runs: a locked sign-in phase with three authentication
 * agents, a locked phase for account information, then one ordinary phase with all twenty-seven
 * extracting agents. Within that last phase, each link agent, such as DealCompanyAgent, is listed
 * after both agents whose records it joins.
 */
using UniversalMigrator.Common.HubSpot.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.HubSpot.Agents;

namespace UniversalMigrator.Extract.HubSpot;

/// <summary>
/// Only the custom phase list is overridden here; the options and localizer types go to
/// MigrationEngineBase as type arguments.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Sign-in first, then the signed-in accounts, whose default client the caches read through; the
	/// extracting agents share the last phase, users and lookups before the records that name them.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreateLockedPhase(
			InvokeAgent<ApiClientAuthenticationAgent>(),
			InvokeAgent<AccessTokenAuthenticationAgent>(),
			InvokeAgent<BrowserAuthenticationAgent>()),
		CreateLockedPhase(
			InvokeAgent<ApiClientInfoAgent>()),
		CreatePhase(
			InvokeAgent<UserAgent>(),
			InvokeAgent<OwnerAgent>(),
			InvokeAgent<ContactCategoryAgent>(),
			InvokeAgent<DealTypeAgent>(),
			InvokeAgent<DealStageAgent>(),
			InvokeAgent<CompanyAgent>(),
			InvokeAgent<PersonAgent>(),
			InvokeAgent<PersonCompanyAgent>(),
			InvokeAgent<DealAgent>(),
			InvokeAgent<DealCompanyAgent>(),
			InvokeAgent<DealPersonAgent>(),
			InvokeAgent<NoteCompanyAgent>(),
			InvokeAgent<NotePersonAgent>(),
			InvokeAgent<NoteDealAgent>(),
			InvokeAgent<CallAgent>(),
			InvokeAgent<DealCallAgent>(),
			InvokeAgent<CommunicationAgent>(),
			InvokeAgent<EmailAgent>(),
			InvokeAgent<DealEmailAgent>(),
			InvokeAgent<MeetingAgent>(),
			InvokeAgent<MeetingParticipatingPersonAgent>(),
			InvokeAgent<PostalMailAgent>(),
			InvokeAgent<TicketAgent>(),
			InvokeAgent<TaskEntryAgent>(),
			InvokeAgent<TaskEntryRelatedCompanyAgent>(),
			InvokeAgent<TaskEntryRelatedPersonAgent>(),
			InvokeAgent<TaskEntryRelatedDealAgent>()));
}
