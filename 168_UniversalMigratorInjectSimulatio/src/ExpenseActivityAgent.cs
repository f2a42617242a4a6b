/*
 * Simulates injecting expense activities. Each item passes the shared matter and user checks, then
 * has its expense activity template id looked up in Templates, and is accepted synchronously.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Simulation.Agents;

internal class ExpenseActivityAgent
	: ActivityAgent<ExpenseActivityPacket, Include_ExpenseActivity>
{
	public required Map_Id_To_Result<ExpenseActivityTemplatePacket, string> Templates { protected get; init; }

	protected override Task<string> InjectItemAsync(
		Frame<ExpenseActivityPacket> Input,
		ConcurrentInjectorAgent9Context Context)
	{
		RequireActivity(Input);
		StorageAccess.GetIfPresentOrThrow(Input, Templates, x => x.Final.ExpenseActivityTemplate.Id, x => x.Final.ExpenseActivityTemplate.Id);
		return Task.FromResult(Accept(Input));
	}
}
