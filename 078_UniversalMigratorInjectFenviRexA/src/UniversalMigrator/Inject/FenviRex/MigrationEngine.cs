using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Inject.FenviRex.Agents;

namespace UniversalMigrator.Inject.FenviRex;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Sign-in and client info run locked before any upload. Users, practice areas and contacts
	/// come before the matters that name them; notes, participants, communications, tasks and
	/// invoices follow the matters; the links and the unbilled entries come last, once the
	/// records they point at have their ids.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreateLockedPhase(
			InvokeAgent<ApiClientAuthenticationAgent>(),
			InvokeAgent<RefreshTokenAuthenticationAgent>(),
			InvokeAgent<UserAuthenticationAgent>(),
			InvokeAgent<BrowserAuthenticationAgent>()),
		CreateLockedPhase(
			InvokeAgent<ApiClientInfoAgent>()),
		CreatePhase(
			InvokeAgent<UserAgent>(),
			InvokeAgent<PracticeAreaAgent>(),
			InvokeAgent<ContactAgent>()),
		CreatePhase(
			InvokeAgent<MatterAgent>()),
		CreatePhase(
			InvokeAgent<ContactNoteAgent>(),
			InvokeAgent<MatterNoteAgent>(),
			InvokeAgent<MatterParticipatingContactAgent>(),
			InvokeAgent<MatterParticipatingUserAgent>(),
			InvokeAgent<CommunicationAgent>(),
			InvokeAgent<TaskEntryAgent>(),
			InvokeAgent<InvoiceAgent>()),
		CreatePhase(
			InvokeAgent<CommunicationRelatedMatterAgent>(),
			InvokeAgent<TaskEntryRelatedMatterAgent>(),
			InvokeAgent<TaskEntryAssignedToUserAgent>(),
			InvokeAgent<ActivityTimeEntryAgent>(),
			InvokeAgent<ActivityExpenseEntryAgent>(),
			InvokeAgent<ActivityFeeEntryAgent>()));
}
