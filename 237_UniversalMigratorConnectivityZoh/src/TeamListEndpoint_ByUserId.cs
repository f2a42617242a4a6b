/*
 * Builds the GetAllEndpoint path of one user's teams; UserId 7 gives users/7/teams/.
 */
namespace UniversalMigrator.Connectivity.Zoho;

public class TeamListEndpoint_ByUserId : GetAllEndpoint<TeamJson>
{
    public required string UserId { get; init; }

    protected override string UriFragment()
        => $"users/{UserId}/teams/";
}
