using UniversalMigrator.Common.NetDocuments.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Inject.IxroNo.NetDocuments.Agents;

namespace UniversalMigrator.Inject.IxroNo.NetDocuments;

/// <summary>
/// The given clients, then the cabinet, then the client details, each in a locked phase, as the
/// IxroNo export from NetDocuments runs them; then the folder tree is imported.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreateLockedPhase(InvokeAgent<ApiClientAuthenticationAgent>()),
		CreateLockedPhase(InvokeAgent<CabinetResolverAgent>()),
		CreateLockedPhase(InvokeAgent<ApiClientInfoAgent>()),
		CreatePhase(InvokeAgent<DocumentFileAgent>()));
}

/// <summary>
/// Only the document file agent is given a friendly name for output.
/// </summary>
internal class Localizer : OutputLocalizer
{
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(DocumentFileAgent)] = nameof(DocumentFileAgent),
	};
}
