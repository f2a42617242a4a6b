// Not in the repository: the engine of the IxroNo import into Clio, written from its agents: the
// given clients and their details first, as the other Clio engines run them; then the folder on disk
// is read into the store, and its folders and files are written to the matter.
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Inject.IxroNo.Clio.Agents.Extractors;
using UniversalMigrator.Inject.IxroNo.Clio.Agents.Injectors;

namespace UniversalMigrator.Inject.IxroNo.Clio;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreateLockedPhase(InvokeAgent<ApiClientAuthenticationAgent>()),
		CreateLockedPhase(InvokeAgent<ApiClientInfoAgent>()),
		CreatePhase(InvokeAgent<DocumentContentAgent>()),
		CreatePhase(InvokeAgent<DocumentFolderAgent>()),
		CreatePhase(InvokeAgent<DocumentFileAgent>()));
}

/// <summary>
/// Names the folder and file agents in output.
/// </summary>
internal class Localizer : OutputLocalizer
{
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(DocumentFolderAgent)] = "Folders",
		[typeof(DocumentFileAgent)] = "Files",
	};
}
