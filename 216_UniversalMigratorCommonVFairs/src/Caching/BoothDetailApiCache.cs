/*
 * Caches booth details fetched by BoothDetailApiQuery, keyed by booth id.
 */
using UniversalMigrator.Connectivity.VFairs;
namespace UniversalMigrator.Common.VFairs.Caching;
public class BoothDetailApiCache :
	AsyncDictionary<long, BoothDetailJson, BoothDetailJson>
	.FromQuery<BoothDetailApiQuery>
{
	protected override long GetId(BoothDetailJson Input)
	{
		// Entries lacking Booth_Details or Booth_Id all map to key 0.
		return Input.Booth_Details?.Booth_Id ?? 0;
	}
}
