/*
 * Item endpoint for a single drive entry, whose URI fragment is built from the required Id.
 */
namespace UniversalMigrator.Connectivity.Google;

public class DriveEntryItemEndpoint : ItemEndpoint<DriveEntryJson>
{
	public required string Id { get; init; }
	protected override string GetFragment() => EndpointUris.DriveEntryItem(Id);
}
