using UniversalMigrator.Common.Cal.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Cal.Agents;

namespace UniversalMigrator.Extract.Cal;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Sign-in first, then the signed-in user, whose client and organization the queries read
	/// through; the extracting agents share the last phase.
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
			InvokeAgent<EventTypeAgent>()));
}
