/*
 * Gets one page of task search results for a request, with string ids and no URI parameters.
 */
namespace UniversalMigrator.Connectivity.Lawcus;

public class TaskEntryEndpoint
	: SearchEndpoint<string, TaskEntryJson>
{
	public override Task<ImmutableArray<TaskEntryJson>?> GetPageAsync(SearchRequestJson Request, CancellationToken Token = default) => GetPageAsync($@"/v1/tasks/search", default(UriParamBuilder), Request, Token);
}
