/*
 * Simulates injecting fee activities in the same order as the other activity agents. The shared
 * matter and user checks come first, then the fee activity template lookup in Templates, then
 * acceptance.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Simulation.Agents;

internal class FeeActivityAgent
	: ActivityAgent<FeeActivityPacket, Include_FeeActivity>
{
	public required Map_Id_To_Result<FeeActivityTemplatePacket, string> Templates { protected get; init; }

	protected override Task<string> InjectItemAsync(
		Frame<FeeActivityPacket> Input,
		ConcurrentInjectorAgent9Context Context)
	{
		RequireActivity(Input);
		StorageAccess.GetIfPresentOrThrow(Input, Templates, x => x.Final.FeeActivityTemplate.Id, x => x.Final.FeeActivityTemplate.Id);
		return Task.FromResult(Accept(Input));
	}
}
