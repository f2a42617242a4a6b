/*
 * Lists team groups. The first page posts a ListGroupRequest to the list path, and cursor pages go
 * to the continue path.
 */
namespace UniversalMigrator.Connectivity.DropBox;

public class GroupEndpoint : CursorEndpointBase<GroupJson>
{
    protected override RequestBase GetDefaultRequest() => new ListGroupRequest();

    protected override async Task<CursorResponseJson<GroupJson>> ListInternalAsync(RequestBase Input, CancellationToken Token)
    {
        var fragment = Fragments.Team_Groups_List;
        if (Input is CursorRequest)
            fragment = Fragments.Team_Groups_ListContinue;
        var uri = ShardUri(fragment);
        return await ApiClient.PostAsync<GroupCursorResponseJson>(Sender: ApiClient.DefaultSender, Uri: uri, Input, Token: Token).DefaultAwait();
    }
}
