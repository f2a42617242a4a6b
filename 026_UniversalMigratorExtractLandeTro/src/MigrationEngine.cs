using UniversalMigrator.Engine;
using UniversalMigrator.Extract.LandeTro.Agents;

namespace UniversalMigrator.Extract.LandeTro;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Every agent reads the legacy database through its caches on its own, so all run in one
	/// phase.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreatePhase(
			InvokeAgent<OfficeAgent>(),
			InvokeAgent<UserAgent>(),
			InvokeAgent<ClientAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<AddressAgent>(),
			InvokeAgent<DocumentCategoryAgent>(),
			InvokeAgent<DocumentFileAgent>(),
			InvokeAgent<DocumentFileVersionAgent>()));
}
