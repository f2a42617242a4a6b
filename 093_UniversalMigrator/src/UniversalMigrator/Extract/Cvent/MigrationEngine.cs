using System.Collections.Generic;
using UniversalMigrator.Common.Cvent.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Cvent.Agents;

namespace UniversalMigrator.Extract.Cvent
{
	class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
	{
		/// <summary>
		/// Sign-in and client info run locked before the extraction, whose agents convert only when
		/// these phases resolved a default client and user.
		/// </summary>
		protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
			CreateLockedPhase(
				InvokeAgent<ApiClientAuthenticationAgent>()),
			CreateLockedPhase(
				InvokeAgent<ApiClientInfoAgent>()),
			CreatePhase(
				InvokeAgent<StaticDataAgent>(),
				InvokeAgent<ContactAgent>()));
	}
}
