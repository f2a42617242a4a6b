using System.Collections.Generic;
using UniversalMigrator.Common.VFairs.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.VFairs.Agents;

namespace UniversalMigrator.Extract.VFairs;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Sign-in and client info run locked before the extraction, whose queries read the service
	/// through the default client and user that these phases resolve.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreateLockedPhase(
			InvokeAgent<ApiClientAuthenticationAgent>(),
			InvokeAgent<AccessTokenAuthenticationAgent>(),
			InvokeAgent<UserAuthenticationAgent>()),
		CreateLockedPhase(
			InvokeAgent<ApiClientInfoAgent>()),
		CreatePhase(
			InvokeAgent<EventCategoryAgent>(),
			InvokeAgent<EventAgent>(),
			InvokeAgent<BoothDetailAgent>(),
			InvokeAgent<ContactSummaryAgent>(),
			InvokeAgent<ContactDetailAgent>()));
}
