/*
 * Lists the revisions of a file given by path or id, asking for at most 100 per call.
 */
namespace UniversalMigrator.Connectivity.DropBox;

public class VersionEndpoint : Endpoint
{
    public async Task<ImmutableArray<VersionJson>?> ListAsync(string PathOrId, CancellationToken Token = default)
    {
        ImmutableArray<VersionJson>? ret = null;
        // A blank path or id returns null without a call. A null reply also gives null, while a
        // reply with no revisions gives an array.
        if (PathOrId.IsNotBlank())
        {
            var uri = ShardUri(Fragments.Files_ListRevisions);
            var request = new Dictionary<string, object>
            {
                [FieldNames.Path] = PathOrId,
                [FieldNames.Limit] = 100
            };
            ret = (await ApiClient.PostAsync<VersionResponseJson>(Sender: ApiClient.DefaultSender, Uri: uri, Argument: request, Token: Token).DefaultAwait())?.Entries;
        }
        return ret;
    }
}
