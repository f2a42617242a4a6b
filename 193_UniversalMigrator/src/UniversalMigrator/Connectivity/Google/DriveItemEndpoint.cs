/*
 * Endpoint for a single DriveJson item, whose URI fragment EndpointUris.DriveItem builds from Id.
 */
namespace UniversalMigrator.Connectivity.Google;

public class DriveItemEndpoint : ItemEndpoint<DriveJson>
{
	public required string Id { get; init; }

	protected override string GetFragment() => EndpointUris.DriveItem(this.Id);
}
