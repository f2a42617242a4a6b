using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Galvinor.Agents;

namespace UniversalMigrator.Extract.Galvinor;

/// <summary>
/// <see cref="IMigrationEngine"/> for <see cref="MigrationEngineOptions"/>.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Every agent reads the legacy database through its caches on its own, so all run in one
	/// phase: the fixed records and codes first, then clients, contacts and matters, then their
	/// transactions, activities and calendar entries.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreatePhase(
			InvokeAgent<StaticDataAgent>(),
			InvokeAgent<CustomFieldDefinitionAgent>(),
			InvokeAgent<CustomFieldPresetAgent>(),
			InvokeAgent<StaffAgent>(),
			InvokeAgent<OfficeAgent>(),
			InvokeAgent<PracticeAreaAgent>(),
			InvokeAgent<ContactCategoryAgent>(),
			InvokeAgent<ActivityTagAgent>(),
			InvokeAgent<ChartOfAccountAgent>(),
			InvokeAgent<CalendarCategoryAgent>(),
			InvokeAgent<CalendarHolidayAgent>(),
			InvokeAgent<ClientAgent>(),
			InvokeAgent<ContactAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<ArTransactionAgent>(),
			InvokeAgent<ActivityEntryAgent>(),
			InvokeAgent<CalendarEntryAgent>()));
}
