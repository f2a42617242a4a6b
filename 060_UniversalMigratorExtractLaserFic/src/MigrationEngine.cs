using UniversalMigrator.Engine;
using UniversalMigrator.Extract.LaserFiche.Agents;

namespace UniversalMigrator.Extract.LaserFiche;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Users, tags, the custom field catalog and the document categories come first; the tree walk
	/// then writes the folders, files, versions and values that point at them.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreatePhase(
			InvokeAgent<UserAgent>(),
			InvokeAgent<TagAgent>(),
			InvokeAgent<CustomFieldCategoryAgent>(),
			InvokeAgent<CustomFieldCategoryEntryAgent>(),
			InvokeAgent<CustomFieldDefinitionAgent>(),
			InvokeAgent<CustomFieldPresetAgent>(),
			InvokeAgent<DocumentCategoryAgent>()),
		CreatePhase(
			InvokeAgent<DocumentTreeAgent>()));
}
