/*
 * Reads the root item of each drive held in DriveApiCache_BySite and stores it in a cache keyed by
 * the drive object itself. Pairs where the drive or its root comes back null are dropped before
 * reaching the cache.
 */
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Graph;
using GraphDrive = Microsoft.Graph.Models.Drive;
using GraphDriveItem = Microsoft.Graph.Models.DriveItem;
using GraphSite = Microsoft.Graph.Models.Site;

namespace UniversalMigrator.Inject.Graph.Agents;

internal class DriveRootApiCache : AsyncDictionary<GraphDrive, GraphDriveItem, (GraphDrive Drive, GraphDriveItem DriveItem)>.FromQuery<DriveRootApiQuery>
{
	protected override GraphDrive GetId((GraphDrive Drive, GraphDriveItem DriveItem) Input) => Input.Drive;

	protected override GraphDriveItem GetValue((GraphDrive Drive, GraphDriveItem DriveItem) Input) => Input.DriveItem;
}

internal class DriveRootApiQuery : ApiQuery<(GraphDrive Drive, GraphDriveItem DriveItem)>
{
	public required DriveApiCache_BySite Cache
	{
		protected get;

		init;
	}

	protected override async IAsyncEnumerable<(GraphDrive Drive, GraphDriveItem DriveItem)> GetValuesAsync(ApiClient ApiClient, Microsoft.Graph.Models.DirectoryObject User, CancellationToken Token)
	{
		var x = Cache.Values.ToAsyncEnumerable().ConvertAsync(async y =>
		{
			// Each y is a drive taken from the cache, so its Id picks the Graph drive whose root
			// item is requested.
			var z = await ApiClient.Client.Drives[y.Id].Root.GetAsync();
			return (Drive: y, DriveItem: z);
		});

		await foreach (var (Drive, DriveItem) in x)
			if (Drive is not null && DriveItem is not null)
				yield return (Drive, DriveItem);
	}
}
