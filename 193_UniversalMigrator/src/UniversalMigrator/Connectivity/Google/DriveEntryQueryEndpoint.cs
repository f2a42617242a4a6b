/*
 * Query endpoint for drive entries, with its fragment taken from EndpointUris.DriveEntryQuery.
 */
namespace UniversalMigrator.Connectivity.Google;

public class DriveEntryQueryEndpoint : QueryEndpoint<DriveEntryJson, string, DriveEntryResponseJson>
{
	protected override string GetFragment() => EndpointUris.DriveEntryQuery();
}
