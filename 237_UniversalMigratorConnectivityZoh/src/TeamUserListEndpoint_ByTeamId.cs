/*
 * Lists a team's users page by page and writes the team id into the attributes of each user that
 * passes through Customize.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.Zoho;

public class TeamUserListEndpoint_ByTeamId : PageEndpoint<TeamUserJson>
{
    public required string Team_Id { get; init; }

    protected override string UriFragment()
        => $"teams/{Team_Id}/users/";

    protected override TeamUserJson Customize(TeamUserJson Input)
    {
        var ret = base.Customize(Input);

        var attrib = ret.Attributes;

        // A user whose Attributes is null passes through unchanged. Otherwise the result is a copy
        // that carries this endpoint's Team_Id.
        if (attrib is not null)
            ret = ret with { Attributes = attrib with { Team_Id = Team_Id } };
        
        return ret;
    }
}
