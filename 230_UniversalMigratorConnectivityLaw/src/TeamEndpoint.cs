/*
 * Lists the names of the user's teams from the dashboard, skipping blank names and returning an
 * empty array when any link is null.
 */
namespace UniversalMigrator.Connectivity.Lawcus;

public class TeamEndpoint
	: ListAllEndpoint<string>
{
	public override async System.Threading.Tasks.Task<ImmutableArray<string>> ListAsync(CancellationToken Token = default) => (await Scope.Dashboard.GetAsync(Token))?.Props?.User?.Teams?.Select(x => x.Name).EmptyIfNull().WhereIsNotBlank().ToImmutableArray() ?? [];
}
