/*
 * Caches the sites yielded by SiteApiQuery, keyed by each site's Graph Id; input and stored value
 * share the site type.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Graph;
using GraphDriveItem = Microsoft.Graph.Models.DriveItem;
using GraphSite = Microsoft.Graph.Models.Site;
using GraphUser = Microsoft.Graph.Models.User;

namespace UniversalMigrator.Inject.Graph.Agents;

internal class SiteApiCache : AsyncDictionary<string, GraphSite, GraphSite>.FromQuery<SiteApiQuery>
{
	protected override string GetId(GraphSite Input)
	{
		return Input.Id!;
	}
}
