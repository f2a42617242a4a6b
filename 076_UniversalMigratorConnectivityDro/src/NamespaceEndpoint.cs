/*
 * Lists team namespaces. The first page posts a ListNamespaceRequest, and cursor pages go to the
 * continue path.
 */
namespace UniversalMigrator.Connectivity.DropBox;

public class NamespaceEndpoint : CursorEndpointBase<NamespaceJson>
{
    protected override RequestBase GetDefaultRequest() => new ListNamespaceRequest();

    protected override async Task<CursorResponseJson<NamespaceJson>> ListInternalAsync(RequestBase Input, CancellationToken Token)
    {
        var fragment = Fragments.Team_Namespaces_List;
        if (Input is CursorRequest)
            fragment = Fragments.Team_Namespaces_ListContinue;
        var uri = ShardUri(fragment);
        return await ApiClient.PostAsync<NamespaceCursorResponseJson>(Sender: ApiClient.DefaultSender, Uri: uri, Input, Token: Token).DefaultAwait();
    }
}
