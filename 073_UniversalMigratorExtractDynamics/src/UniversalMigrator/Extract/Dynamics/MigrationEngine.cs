using UniversalMigrator.Common.Dynamics.Agents;
using UniversalMigrator.Extract.Dynamics.Agents;

namespace UniversalMigrator.Extract.Dynamics;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Sign-in and client info run locked before the extraction, whose agents read the tables
	/// through the default client these phases resolve.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreateLockedPhase(
			InvokeAgent<AccessTokenAuthenticationAgent>(),
			InvokeAgent<ApiClientAuthenticationAgent>(),
			InvokeAgent<BotClickerAuthenticationAgent>()),
		CreateLockedPhase(
			InvokeAgent<ApiClientInfoAgent>()),
		CreatePhase(
			InvokeAgent<SystemUserAgent>(),
			InvokeAgent<TeamAgent>(),
			InvokeAgent<TeamMemberAgent>(),
			InvokeAgent<RoleAgent>(),
			InvokeAgent<RoleMemberAgent>(),
			InvokeAgent<AccountAgent>(),
			InvokeAgent<ContactAgent>(),
			InvokeAgent<GenderPicklistAgent>(),
			InvokeAgent<MaritalStatusPicklistAgent>(),
			InvokeAgent<CalendarEntryAgent>(),
			InvokeAgent<CommunicationAgent>(),
			InvokeAgent<CommunicationDocumentFileAgent>(),
			InvokeAgent<PhoneCallAgent>(),
			InvokeAgent<TaskEntryAgent>()));
}
