/*
 * Lists the drives of each site held in SiteApiCache, pairing every drive with its site, and
 * builds three caches over that one query: drives keyed by Id, drives keyed by site plus
 * upper-cased name, and drives grouped by site.
 */
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Graph;
using GraphDrive = Microsoft.Graph.Models.Drive;
using GraphSite = Microsoft.Graph.Models.Site;
using GraphUser = Microsoft.Graph.Models.User;

namespace UniversalMigrator.Inject.Graph.Agents;

internal class DriveApiCache : AsyncDictionary<string, GraphDrive, (GraphSite Site, GraphDrive Drive)>.FromQuery<DriveApiQuery_BySite>
{
	protected override string GetId((GraphSite Site, GraphDrive Drive) Input)
	{
		return Input.Drive.Id!;
	}

	protected override GraphDrive GetValue((GraphSite Site, GraphDrive Drive) Input)
	{
		return Input.Drive;
	}
}

internal class DriveApiCache_BySite_ByName : AsyncDictionary<(GraphSite Site, string Name), GraphDrive, (GraphSite Site, GraphDrive Drive)>.FromQuery<DriveApiQuery_BySite>
{
	protected override (GraphSite Site, string Name) GetId((GraphSite Site, GraphDrive Drive) Input)
	{
		// Upper-casing with the invariant culture makes name keys ignore case, so "Documents" and
		// "DOCUMENTS" on one site give the same key; a drive with no name is keyed as "_".
		return (Input.Site, Input.Drive.Name?.ToUpperInvariant() ?? "_");
	}

	protected override IAsyncEnumerable<(GraphSite Site, GraphDrive Drive)> GetValuesAsync()
	{
		return base.GetValuesAsync();
	}
}

internal class DriveApiCache_BySite : AsyncLookup<GraphSite, GraphDrive, (GraphSite Site, GraphDrive Drive)>.FromQuery<DriveApiQuery_BySite>
{
	protected override GraphSite GetId((GraphSite Site, GraphDrive Drive) Input) => Input.Site;

	protected override GraphDrive GetValue((GraphSite Site, GraphDrive Drive) Input) => Input.Drive;
}

internal class DriveApiQuery_BySite : ApiQuery<(GraphSite Site, GraphDrive Drive)>
{
	public required SiteApiCache Cache
	{
		protected get;

		init;
	}

	protected override IAsyncEnumerable<(GraphSite Site, GraphDrive Drive)> GetValuesAsync(Connectivity.Graph.ApiClient ApiClient, Microsoft.Graph.Models.DirectoryObject User, CancellationToken Token)
	{
		// One drive-list request per cached site; the concurrency limit is handed to MergeAsync as
		// a delegate over AgentConcurrency.WebRequests rather than as a fixed number.
		return Cache.Values.Select(x => ApiClient.Client!.Sites[x.Id!].Drives.ListAsync().Select(y => (Site: x, Drive: y))).MergeAsync(() => AgentConcurrency.WebRequests);
	}
}
