/*
 * Wraps the folder endpoints of the same API: lookup, update, delete, paging and creation under a
 * folder or workspace, plus factories for window, cursor and search queries. Each call composes a
 * customers/{id}/libraries/{library}/folders… URI and sends it through ApiClient, with deletes
 * using QuickSender and everything else DefaultSender. Query objects receive this endpoint and
 * their scope, and tree searches take their default terms and affixes from Search.
 */
namespace UniversalMigrator.Connectivity.IManageWork;

public class DocumentFolderEndpoint : Endpoint
{
    public async Task<DocumentLocationJson?> GetLocationsAsync(long CustomerId, string Library, string DocumentId, CancellationToken Token = default)
    {
        string request = WorkOrWebUri($"customers/{CustomerId}/libraries/{Library}/folders/{DocumentId}/locations");

        // Unlike the document version, a folder response is one flat list, so it converts to a
        // single location. A missing response or Data gives an empty path whose Root and
        // DirectParent are null.
        ResponseListJson<ProfileSummaryJson>? json = await GetJsonAsync<ResponseListJson<ProfileSummaryJson>>(ApiClient.DefaultSender, request, Token);

        return DocumentLocationJsons.Convert(DocumentId, json?.Data);
    }

    public DocumentFolderWindowQuery2 WindowQuery2(long CustomerId, string Library) => new DocumentFolderWindowQuery2
    {
        Endpoint = this,
        CustomerId = CustomerId,
        Library = Library
    };

    public DocumentFolderCursorQuery CursorQuery(long CustomerId, string Library) => new DocumentFolderCursorQuery
    {
        Endpoint = this,
        CustomerId = CustomerId,
        Library = Library
    };

    public DocumentFolderWindowQuery WindowQuery(long CustomerId, string Library) => new DocumentFolderWindowQuery
    {
        Endpoint = this,
        CustomerId = CustomerId,
        Library = Library
    };

    /// <summary>
    /// With no Terms supplied, the search enumerates Search.AllowedCharacters. The prefix set is
    /// space, hyphen and underscore, and the suffix is the "*" wildcard.
    /// </summary>
    public DocumentFolderTreeSearchQuery SearchQuery(long CustomerId, string Library, ConcurrentSearchEnumerable<string>? Terms = null) => new DocumentFolderTreeSearchQuery
    {
        Endpoint = this,
        CustomerId = CustomerId,
        Library = Library,
        Terms = (Terms ?? Search.AllowedCharacters),
        Prefix = Search.AllowedSpecialCharacters,
        Suffix = Search.WildCard
    };

    /// <summary>
    /// Searches by a single folder name, carried as the Name criterion of a FolderArgRequest.
    /// </summary>
    public DocumentFolderSearchQuery SearchQuery(long CustomerId, string Library, string Term) => new DocumentFolderSearchQuery
    {
        Endpoint = this,
        CustomerId = CustomerId,
        Library = Library,
        Criteria = new FolderArgRequest { Name = Term }
    };

    public async Task<ResponseJson<DocumentFolderJson>?> UpdateAsync(long CustomerId, string Library, string Id, AddFolderCommand Input, CancellationToken Token = default)
    {
        string request = WorkOrWebUri($"customers/{CustomerId}/libraries/{Library}/folders/{Id}");

        // The folder update reuses AddFolderCommand as its body and delegates the send to the base
        // Endpoint.UpdateAsync.
        return await base.UpdateAsync<ResponseJson<DocumentFolderJson>>(ApiClient.DefaultSender, request, Input, Token);
    }

    public async Task<ResponseJson<DocumentFolderJson>?> GetAsync(long CustomerId, string Library, string Id, CancellationToken Token = default)
    {
        string request = WorkOrWebUri($"customers/{CustomerId}/libraries/{Library}/folders/{Id}");

        return await GetJsonAsync<ResponseJson<DocumentFolderJson>>(ApiClient.DefaultSender, request, Token);
    }

    public async Task DeleteAsync(long CustomerId, string Library, string Id, CancellationToken Token = default)
    {
        string request = WorkOrWebUri($"customers/{CustomerId}/libraries/{Library}/folders/{Id}");

        (await DeleteAsync<ResponseJson>(ApiClient.QuickSender, request, Token)).Ignore();
    }

    /// <summary>
    /// Converts the ArgRequest to name/value pairs and delegates to the internal overload.
    /// </summary>
    public Task<ResponseListJson<DocumentFolderJson>> GetPageAsync(long CustomerId, string Library, ArgRequest Input, CancellationToken Token) => GetPageAsync(CustomerId, Library, Input.GetArgs(), Token);

    internal Task<ResponseListJson<DocumentFolderJson>> GetPageAsync(long CustomerId, string Library, IEnumerable<(string Name, string? Value)> Args, CancellationToken Token)
    {
        string request = WorkOrWebUri($"customers/{CustomerId}/libraries/{Library}/folders", Args);

        return GetResponseListAsync<DocumentFolderJson>(ApiClient.DefaultSender, request, Token);
    }

    public async Task<DocumentFolderJson?> AddAsync(long CustomerId, string Library, WsType Parent_Type, string Parent_Id, AddFolderCommand Content, CancellationToken Token = default)
    {
        string path;

        // Folders can be created only under a Folder or a Workspace; any other parent type throws
        // before any request is sent.
        switch (Parent_Type)
        {
            case WsType.Folder:
                path = WorkOrWebUri($"customers/{CustomerId}/libraries/{Library}/folders/{Parent_Id}/folders");
                break;
            case WsType.Workspace:
                path = WorkOrWebUri($"customers/{CustomerId}/libraries/{Library}/workspaces/{Parent_Id}/folders");
                break;
            default: throw new ArgumentOutOfRangeException(nameof(Parent_Type));
        }

        ResponseJson<DocumentFolderJson>? Response = await InsertAsync<ResponseJson<DocumentFolderJson>>(ApiClient.DefaultSender, path, Content, Token);

        // Returns the created folder, or null when InsertAsync produced no response.
        return Response?.Data;
    }
}
