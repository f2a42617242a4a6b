using UniversalMigrator.Engine;
using UniversalMigrator.Extract.GoldMine.Agents;

namespace UniversalMigrator.Extract.GoldMine;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Every agent reads the legacy database through its caches on its own, so all run in one
	/// phase.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreatePhase(
			InvokeAgent<StaticDataAgent>(),
			InvokeAgent<UserAgent>(),
			InvokeAgent<ContactAgent>(),
			InvokeAgent<ContactEmailAddressAgent>(),
			InvokeAgent<ContactNote_FromNotes_Agent>(),
			InvokeAgent<ContactNote_FromHistory_Agent>(),
			InvokeAgent<ContactCustomFieldDefinitionAgent>(),
			InvokeAgent<ContactCustomFieldValueAgent>(),
			InvokeAgent<CalendarEntryAgent>()));
}
