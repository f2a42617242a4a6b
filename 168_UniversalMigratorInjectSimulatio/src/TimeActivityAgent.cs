/*
 * Simulates injecting time activities. RequireActivity checks the matter and user, then the time
 * activity template id is looked up in Templates before the frame is accepted.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Simulation.Agents;

internal class TimeActivityAgent
	: ActivityAgent<TimeActivityPacket, Include_TimeActivity>
{
	public required Map_Id_To_Result<TimeActivityTemplatePacket, string> Templates { protected get; init; }
	
	protected override Task<string> InjectItemAsync(
		Frame<TimeActivityPacket> Input,
		ConcurrentInjectorAgent9Context Context)
	{
		RequireActivity(Input);
		StorageAccess.GetIfPresentOrThrow(Input, Templates, x => x.Final.TimeActivityTemplate.Id, x => x.Final.TimeActivityTemplate.Id);
		// No awaiting is needed, so the accepted result is wrapped in a completed task.
		return Task.FromResult(Accept(Input));
	}
}
