/*
 * Reads the comment on one document of one matter through a GET on a path built from both ids. It
 * returns only the comment text, or null when no body arrives.
 */
namespace UniversalMigrator.Connectivity.ZolaSuite;

public class DocumentCommentEndpoint : Endpoint
{
    public async Task<string?> GetAsync(long MatterId, long DocumentId, CancellationToken Token = default)
    {
        string uri = AbsoluteUri($"MatterDocument/{MatterId}/{DocumentId}/Comment");
        DocumentCommentJson? docCom = await ApiClient.GetUriAsync<DocumentCommentJson>(uri, Token);
        return docCom?.Comment;
    }
}

internal record DocumentCommentJson : JsonRecord
{
    public string Comment { get; init; }
}
