/*
 * Query endpoint at EndpointUris.DriveQuery returning DriveJson items with string ids inside
 * DriveResponseJson responses.
 */
namespace UniversalMigrator.Connectivity.Google;

public class DriveQueryEndpoint : QueryEndpoint<DriveJson, string, DriveResponseJson>
{
	protected override string GetFragment() => EndpointUris.DriveQuery();
}
