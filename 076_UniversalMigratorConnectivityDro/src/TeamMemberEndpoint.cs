/*
 * Lists team members. The first page posts a ListTeamMemberRequest, and cursor pages go to the
 * continue path.
 */
namespace UniversalMigrator.Connectivity.DropBox;

public class TeamMemberEndpoint : CursorEndpointBase<TeamMemberJson>
{
    protected override RequestBase GetDefaultRequest() => new ListTeamMemberRequest();

    protected override async Task<CursorResponseJson<TeamMemberJson>> ListInternalAsync(RequestBase Input, CancellationToken Token)
    {
        var fragment = Fragments.Team_List;
        if (Input is CursorRequest)
            fragment = Fragments.Team_ListContinue;
        var uri = ShardUri(fragment);
        var response = await ApiClient.PostAsync<TeamMemberCursorResponseJson>(Sender: ApiClient.DefaultSender, Uri: uri, Input, Token: Token).DefaultAwait();
        // Each reply item wraps the member in Profile. Profiles are pulled out and nulls dropped,
        // so the page can hold fewer values than the reply.
        var ret = CursorResponseJsons
            .Create<TeamMemberJsonResponse, TeamMemberJson>(response, x => x.Select(@as => @as.Profile).WhereIsNotNull());
        return ret;
    }
}
