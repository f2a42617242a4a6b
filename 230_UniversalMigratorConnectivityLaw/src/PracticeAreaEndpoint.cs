/*
 * Lists all practice areas through a single search call on the practice areas path.
 */
namespace UniversalMigrator.Connectivity.Lawcus;

public class PracticeAreaEndpoint
	: ListAllEndpoint<PracticeAreaJson>
{
	public override Task<ImmutableArray<PracticeAreaJson>> ListAsync(CancellationToken Token = default) => GetJsonListAsync<PracticeAreaJson>($@"/practice_areas/search", Token);
}
