/*
 * Lists a project's deadlines by fetching the project's deadlines path as a data list.
 */
namespace UniversalMigrator.Connectivity.Tallerel;

public class DeadlineEndpoint : Endpoint
{
	public Task<ImmutableArray<DeadlineJson>> ListAsync(
		long ProjectId, CancellationToken Token = default) =>
		GetDataListAsync<DeadlineJson>(
			$"projects/{ProjectId}/deadlines",
			Token);
}
