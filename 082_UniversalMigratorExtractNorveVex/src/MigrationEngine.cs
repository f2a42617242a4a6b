using UniversalMigrator.Engine;
using UniversalMigrator.Extract.NorveVex.Agents;

namespace UniversalMigrator.Extract.NorveVex;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Every agent reads the legacy database through its caches on its own, so all run in one
	/// phase: the contact custom field definitions, the users and the contacts.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreatePhase(
			InvokeAgent<ContactCustomFieldDefinitionAgent>(),
			InvokeAgent<UserAgent>(),
			InvokeAgent<ContactAgent>()));
}
