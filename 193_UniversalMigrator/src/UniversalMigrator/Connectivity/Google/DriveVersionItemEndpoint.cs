/*
 * Addresses one version of one Drive entry. Both required ids must be set in the initializer, and
 * GetFragment passes them to EndpointUris.DriveVersionItem.
 */
namespace UniversalMigrator.Connectivity.Google;

public class DriveVersionItemEndpoint : ItemEndpoint<DriveVersionJson>
{
	public required string DriveEntryId { get; init; }
	public required string Id { get; init; }

	protected override string GetFragment() => EndpointUris.DriveVersionItem(DriveEntryId, Id);
}
