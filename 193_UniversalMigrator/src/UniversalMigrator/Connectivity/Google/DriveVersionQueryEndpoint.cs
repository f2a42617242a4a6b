/*
 * Lists the versions of one Drive entry, reading responses as DriveVersionResponseJson with
 * DriveVersionJson items keyed by string ids.
 */
namespace UniversalMigrator.Connectivity.Google;

public class DriveVersionQueryEndpoint : QueryEndpoint<DriveVersionJson, string, DriveVersionResponseJson>
{
	public required string DriveEntryId { get; init; }

	protected override string GetFragment() => EndpointUris.DriveVersionQuery(DriveEntryId);
}
