using System.Collections.Generic;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Vimeo.Agents;

namespace UniversalMigrator.Extract.Vimeo;

/// <summary>
/// <see cref="IMigrationEngine"/> for <see cref="MigrationEngineOptions"/>.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Sign-in and client info run locked before the extraction, which starts from the users of
	/// the clients that these phases resolve.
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
			InvokeAgent<DocumentFileAgent>()));
}
