/*
 * Lists the members of a group. There is no default first request, so a caller must pass one to
 * GetQueryAsync.
 */
namespace UniversalMigrator.Connectivity.DropBox;

public class GroupMemberEndpoint : CursorEndpointBase<GroupMemberJson>
{
    /// <summary>
    /// Calling GetQueryAsync with no Input reaches this line and throws.
    /// </summary>
    protected override RequestBase GetDefaultRequest() => throw new InvalidOperationException("List group member requires a group identifier.");

    protected override async Task<CursorResponseJson<GroupMemberJson>> ListInternalAsync(RequestBase Input, CancellationToken Token)
    {
        var fragment = Fragments.Team_Groups_Members_List;
        if (Input is CursorRequest)
            fragment = Fragments.Team_Groups_Members_ListContinue;
        var uri = ShardUri(fragment);
        return await ApiClient.PostAsync<GroupMemberCursorResponseJson>(Sender: ApiClient.DefaultSender, Uri: uri, Input, Token: Token).DefaultAwait();
    }
}
