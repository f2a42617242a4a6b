using UniversalMigrator.Engine;
using UniversalMigrator.Extract.BelroDex.Agents;

namespace UniversalMigrator.Extract.BelroDex;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Every agent reads the legacy database through its caches on its own, so all run in one
	/// phase.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreatePhase(
			InvokeAgent<StaticDataAgent>(),
			InvokeAgent<UserCategoryAgent>(),
			InvokeAgent<UserAgent>(),
			InvokeAgent<ContactCategoryAgent_ContactCategory>(),
			InvokeAgent<ContactCategoryAgent_ContactType>(),
			InvokeAgent<ContactCategoryAgent_EntityType>(),
			InvokeAgent<ContactAgent>(),
			InvokeAgent<ContactAddressAgent>(),
			InvokeAgent<ContactPostalAddressAgent>(),
			InvokeAgent<ContactRelatedContactAgent>()));
}
