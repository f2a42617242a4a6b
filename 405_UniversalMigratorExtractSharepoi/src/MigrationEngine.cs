using UniversalMigrator.Common.Sharepoint.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Sharepoint.Agents;

namespace UniversalMigrator.Extract.Sharepoint;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Sign-in, client info and the choice of document libraries run locked, one after the other;
	/// the users and the libraries' documents are then read through the default client.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreateLockedPhase(
			InvokeAgent<ApiClientAuthenticationAgent>(),
			InvokeAgent<AccessTokenAuthenticationAgent>(),
			InvokeAgent<BotClickerAuthenticationAgent>()),
		CreateLockedPhase(
			InvokeAgent<ApiClientInfoAgent>()),
		CreateLockedPhase(
			InvokeAgent<ScopeResolverAgent>()),
		CreatePhase(
			InvokeAgent<UserAgent>(),
			InvokeAgent<DocumentContentAgent>()));
}
