using UniversalMigrator.Engine;
using UniversalMigrator.Extract.ActCrm.Agents;

namespace UniversalMigrator.Extract.ActCrm;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Every agent reads the legacy database (or a cache over it) on its own, so all run in one
	/// phase.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreatePhase(
			InvokeAgent<UserAgent>(),
			InvokeAgent<ContactCategoryAgent>(),
			InvokeAgent<PersonContactAgent>(),
			InvokeAgent<ContactPostalAddressAgent>(),
			InvokeAgent<ContactEmailAddressAgent>(),
			InvokeAgent<ContactPhoneNumberAgent>(),
			InvokeAgent<NoteAgent>(),
			InvokeAgent<PersonContactCustomFieldDefinitionAgent>(),
			InvokeAgent<PersonContactCustomFieldValueAgent>()));
}
