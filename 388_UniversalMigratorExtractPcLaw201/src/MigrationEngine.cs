using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.PcLaw2014;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// This part's own contacts, and the custom field groups and diary that it reads through the
	/// PcLaw 2021 records and caches it shares; each agent reads through its caches on its own, so
	/// all run in one phase.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreatePhase(
			InvokeAgent<Agents.ContactAgent>(),
			InvokeAgent<PcLaw2021.Agents.CustomFieldDefinitionAgent>(),
			InvokeAgent<PcLaw2021.Agents.DiaryAgent>()));
}
