/*
 * Lists a user's private folders in one unpaged request to users/{UserId}/folders/.
 */
namespace UniversalMigrator.Connectivity.Zoho;

public class PrivateFolderListEndpoint_ByUserId : GetAllEndpoint<PrivateFolderJson>
{
    public required string UserId { get; init; }

    protected override string UriFragment()
        => $"users/{UserId}/folders/";
}
