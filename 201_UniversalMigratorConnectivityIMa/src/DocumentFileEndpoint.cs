/*
 * Wraps the document endpoints of an iManage Work style REST API, each scoped by customer id and
 * library, and turns typed arguments into request URIs under customers/{id}/libraries/{library}.
 * Reads, pages, deletes, moves and patches send through ApiClient.DefaultSender. Uploads build a
 * multipart POST and send it through ApiClient.BlobSender. The query factory methods carry this
 * endpoint and the customer/library scope into query objects, so one endpoint instance can back
 * several queries.
 */
using System.IO;
using System.Net.Http.Headers;
using System.Net.Mime;
namespace UniversalMigrator.Connectivity.IManageWork;

public class DocumentFileEndpoint : Endpoint
{
    /// <summary>
    /// The response is a list whose items are themselves arrays of profile summaries, and each
    /// inner array becomes one DocumentLocationJson. A document filed in two places therefore
    /// yields two locations sharing the same DocumentId.
    /// </summary>
    public async Task<ImmutableArray<DocumentLocationJson>> GetLocationsAsync(long CustomerId, string Library, string DocumentId, CancellationToken Token = default)
    {
        string request = WorkOrWebUri($"customers/{CustomerId}/libraries/{Library}/documents/{DocumentId}/locations");

        ResponseListJson<ImmutableArray<ProfileSummaryJson>>? json = await GetJsonAsync<ResponseListJson<ImmutableArray<ProfileSummaryJson>>>(ApiClient.DefaultSender, request, Token);

        return DocumentLocationJsons.Convert(DocumentId, json);
    }

    /// <summary>
    /// Each factory method passes this endpoint plus its scope into a new query object; ItemQuery
    /// also pins the single document Id.
    /// </summary>
    public DocumentFileCursorQuery CursorQuery(long CustomerId, string Library) => new DocumentFileCursorQuery
    {
        Endpoint = this,
        CustomerId = CustomerId,
        Library = Library
    };

    public DocumentFileWindowQuery2 WindowQuery2(long CustomerId, string Library) => new DocumentFileWindowQuery2
    {
        Endpoint = this,
        CustomerId = CustomerId,
        Library = Library
    };

    public DocumentFileWindowQuery WindowQuery(long CustomerId, string Library) => new DocumentFileWindowQuery
    {
        Endpoint = this,
        CustomerId = CustomerId,
        Library = Library
    };

    public DocumentFileItemQuery ItemQuery(long CustomerId, string Library, string Id) => new DocumentFileItemQuery
    {
        Endpoint = this,
        CustomerId = CustomerId,
        Library = Library,
        Id = Id
    };

    public async Task DeleteAsync(long CustomerId, string Library, string Id, CancellationToken Token = default)
    {
        string request = WorkOrWebUri($"customers/{CustomerId}/libraries/{Library}/documents/{Id}");

        (await DeleteAsync<ResponseJson>(ApiClient.DefaultSender, request, Token)).Ignore();
    }

    /// <summary>
    /// Flattens the ArgRequest into name/value pairs with GetArgs and delegates to the internal
    /// overload, which appends them to the documents URI.
    /// </summary>
    public Task<ResponseListJson<DocumentFileSummaryJson>> GetPageAsync(long CustomerId, string Library, ArgRequest Input, CancellationToken Token) => GetPageAsync(CustomerId, Library, Input.GetArgs(), Token);

    internal Task<ResponseListJson<DocumentFileSummaryJson>> GetPageAsync(long CustomerId, string Library, IEnumerable<(string Name, string? Value)> Args, CancellationToken Token)
    {
        string request = WorkOrWebUri($"customers/{CustomerId}/libraries/{Library}/documents", Args);

        // This file listing uses GetResultResponseListAsync, whereas the folder listing uses
        // GetResponseListAsync.
        return GetResultResponseListAsync<DocumentFileSummaryJson>(ApiClient.DefaultSender, request, Token);
    }

    internal Task<ResponseJson<DocumentFileJson>> GetItemAsync(long CustomerId, string Library, string DocumentId, CancellationToken Token)
    {
        string request = WorkOrWebUri($"customers/{CustomerId}/libraries/{Library}/documents/{DocumentId}");

        return GetResponseItemAsync<DocumentFileJson>(ApiClient.DefaultSender, request, Token);
    }

    public async Task<ResponseJson<DocumentFileJson>?> MoveItemAsync(long CustomerId, string Library, string SourceFolderId, string SourceDocumentId, MoveDocumentCommand Content, CancellationToken Token = default)
    {
        // The move action is addressed through the source folder as well as the document, so the
        // caller must know which folder currently holds it.
        string request = WorkOrWebUri($"customers/{CustomerId}/libraries/{Library}/folders/{SourceFolderId}/documents/{SourceDocumentId}:move");

        IHttpRequestMessageBuilder builder = ApiClient.AuthenticatedBuilder.HttpPost().Uri(request).JsonContent(GetJsonContent(Content));

        // Returns null when AcceptJsonAsync yields no parsed body.
        return await AcceptJsonAsync<ResponseJson<DocumentFileJson>>(ApiClient.DefaultSender, builder, Token);
    }

    public async Task<ResponseJson<DocumentFileJson>?> UpdateItemAsync(long CustomerId, string Library, string DocumentId, PatchDocumentCommand Content, CancellationToken Token = default)
    {
        string request = WorkOrWebUri($"customers/{CustomerId}/libraries/{Library}/documents/{DocumentId}");

        // PATCH with the serialized command, so it sends only the fields present in the
        // PatchDocumentCommand JSON.
        IHttpRequestMessageBuilder builder = ApiClient.AuthenticatedBuilder.HttpPatch().Uri(request).JsonContent(GetJsonContent(Content));

        return await AcceptJsonAsync<ResponseJson<DocumentFileJson>>(ApiClient.DefaultSender, builder, Token);
    }

    public async Task<DocumentFileSummaryJson?> UploadAsync(long CustomerId, string Library, WsType Parent_Type, string Parent_Id, AddDocumentCommand Content, Func<Stream?> GetContent, CancellationToken Token = default)
    {
        string document;

        // A Document parent targets the copyto action on that document; a Folder parent posts into
        // the folder's documents collection. Any other parent type throws before a request is
        // built.
        switch (Parent_Type)
        {
            case WsType.Document:
                document = WorkOrWebUri($"customers/{CustomerId}/libraries/{Library}/documents/{Parent_Id}:copyto");
                break;
            case WsType.Folder:
                document = WorkOrWebUri($"customers/{CustomerId}/libraries/{Library}/folders/{Parent_Id}/documents");
                break;
            default: throw new ArgumentOutOfRangeException(nameof(Parent_Type));
        }

        // A supervised command replaces the URI chosen above with the supervised variant for the
        // same parent type, so the first switch still acts as the parent-type check.
        if (Content is AddDocumentCommandSupervised)
        {
            switch (Parent_Type)
            {
                case WsType.Document:
                    document = WorkOrWebUri($"customers/{CustomerId}/libraries/{Library}/documents/{Parent_Id}:copytosupervised");
                    break;
                case WsType.Folder:
                    document = WorkOrWebUri($"customers/{CustomerId}/libraries/{Library}/folders/{Parent_Id}/documents:supervised");
                    break;
                default: throw new ArgumentOutOfRangeException(nameof(Parent_Type));
            }
        }

        IHttpRequestMessageBuilder builder = ApiClient.AuthenticatedBuilder.HttpPost()
            .Uri(document)
            .MultiPartContent(Target =>
            {
                // The "profile" part carries the JSON serialization of the command's content,
                // labelled application/json.
                StringContent property = new StringContent(StaticJsonSerializer<ApiClientSerializer>.Instance.Serialize(Content.GetContent()));

                property.Headers.ContentType = new MediaTypeHeaderValue(MediaTypeNames.Application.Json);

                Target.Add(property, "profile", string.Empty);

                // The stream is requested from GetContent inside this callback rather than up
                // front, and becomes the "file" part that follows the profile part.
                StreamContent file = new StreamContent(GetContent());

                Target.Add(file, "file", string.Empty);
            });

        ResponseJson<DocumentFileSummaryJson>? response = await AcceptJsonAsync<ResponseJson<DocumentFileSummaryJson>>(ApiClient.BlobSender, builder, Token);
        
        // Yields null when there is no response, otherwise the summary of the created document.
        return response?.Data;
    }
}
