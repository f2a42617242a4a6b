using UniversalMigrator.Common.DropBox.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.DropBox.Agents;

namespace UniversalMigrator.Extract.DropBox;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Sign-in and client info run locked before the extraction, whose agents read through the
	/// default client and user that these phases resolve.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreateLockedPhase(
			InvokeAgent<ApiClientAuthenticationAgent>(),
			InvokeAgent<BrowserAuthenticationAgent>(),
			InvokeAgent<AccessTokenAuthenticationAgent>()),
		CreateLockedPhase(
			InvokeAgent<ApiClientInfoAgent>()),
		CreatePhase(
			InvokeAgent<UserGroupAgent>(),
			InvokeAgent<UserAgent>(),
			InvokeAgent<DocumentFileAgent>()));
}
