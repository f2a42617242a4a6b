using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Tabs3PracticeMaster.Agents;

namespace UniversalMigrator.Extract.Tabs3PracticeMaster;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Every agent reads the legacy database through its own caches, so all run in one phase,
	/// listed with the categories and templates before the matters, and the matters before the
	/// addresses, time, events, communications and documents that point at them.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreatePhase(
			InvokeAgent<CalendarEntryCategoryAgent>(),
			InvokeAgent<ActivityTemplateAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<BillToAddressAgent>(),
			InvokeAgent<ActivityTimeAgent>(),
			InvokeAgent<EventEntryAgent>(),
			InvokeAgent<CommunicationAgent>(),
			InvokeAgent<DocumentFileAgent>()));
}
