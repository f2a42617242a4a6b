using System.Collections.Generic;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Calendly.Agents;

namespace UniversalMigrator.Extract.Calendly;

/// <summary>
/// <see cref="IMigrationEngine"/> for <see cref="MigrationEngineOptions"/>.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Sign-in and client info run locked before the extraction, whose queries read the API through
	/// the default client that these phases resolve.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreateLockedPhase(
			InvokeAgent<ApiClientAuthenticationAgent>(),
			InvokeAgent<SessionTokenAuthenticationAgent>()),
		CreateLockedPhase(
			InvokeAgent<ApiClientInfoAgent>()),
		CreatePhase(
			InvokeAgent<StaticDataAgent>(),
			InvokeAgent<UserAgent>(),
			InvokeAgent<UserCategoryAgent>(),
			InvokeAgent<EventCategoryAgent>(),
			InvokeAgent<RoutingFormAgent>(),
			InvokeAgent<EventAgent>(),
			InvokeAgent<RoutingFormInstanceAgent>()));
}
