/*
 * Lists, page by page, the folders of one team, using teams/{TeamId}/folders/.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.Zoho;

public class TeamFolderListEndpoint_ByTeamId : PageEndpoint<TeamFolderJson>
{
    public required string TeamId { get; init; }

    protected override string UriFragment()
        => $"teams/{TeamId}/folders/";
}
