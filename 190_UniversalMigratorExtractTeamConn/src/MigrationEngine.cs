/*
 * Configures the migration engine of this extractor on the generic base with its own options and
 * localizer types, supplying one custom phase whose agents are named by type through
 * InvokeAgent<T> and gathered by CreatePhase and CreatePhases.
 */
using UniversalMigrator.Extract.TeamConnect.Agents;

namespace UniversalMigrator.Extract.TeamConnect;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Every agent reads the legacy database (or a cache over it) on its own, so all run in one
	/// phase.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreatePhase(
			InvokeAgent<StaticDataAgent>(),
			InvokeAgent<UserCategoryAgent>(),
			InvokeAgent<UserAgent>(),
			InvokeAgent<UserCategoryParticipatingUserAgent>(),
			InvokeAgent<ContactCategoryAgent>(),
			InvokeAgent<ContactAgent>(),
			InvokeAgent<AddressEmailAgent>(),
			InvokeAgent<AddressFaxAgent>(),
			InvokeAgent<AddressPhoneAgent>(),
			InvokeAgent<AddressPostalAgent>(),
			InvokeAgent<AddressWebAgent>(),
			InvokeAgent<CustomFieldAgent>(),
			InvokeAgent<CustomFieldPresetAgent>(),
			InvokeAgent<CurrencyPresetAgent>(),
			InvokeAgent<PracticeAreaAgent>(),
			InvokeAgent<ProjectAgent>(),
			InvokeAgent<ProjectParticipatingContactAgent>(),
			InvokeAgent<CalendarCategoryAgent>(),
			InvokeAgent<CalendarEntryAgent>(),
			InvokeAgent<TaskEntryCategoryAgent>(),
			InvokeAgent<TaskEntryAgent>()));
}
