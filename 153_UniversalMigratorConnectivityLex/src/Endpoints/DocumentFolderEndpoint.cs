using UniversalMigrator.Connectivity.LexWorkplace.Requests;
using static UniversalMigrator.Connectivity.LexWorkplace.Endpoints.JsonFields.Documents;

namespace UniversalMigrator.Connectivity.LexWorkplace.Endpoints;

public class DocumentFolderEndpoint : BaseFolderEndpoint<DocumentFolderDataJson>
{
    /// <summary>
    /// Lists the top folder of one matter, named by MatterRootFolderName.
    /// </summary>
    public Task<DocumentFolderDataJson?> ListMatterRootAsync(long MatterId, CancellationToken Token = default)
    {
        return ListAsync(MatterId, MatterRootFolderName, Token);
    }

    /// <summary>
    /// Lists the top folder of one matter (its root folder, as <see cref="ListMatterRootAsync"/>); a null
    /// matter yields null without a request.
    /// </summary>
    public async Task<DocumentFolderDataJson?> ListAsync(MatterJson Input, CancellationToken Token = default)
    {
        return Input is null ? null : await ListMatterRootAsync(Input.Id, Token).DefaultAwait();
    }

    public Task<DocumentFolderDataJson?> ListFirmRootAsync(CancellationToken Token = default)
    {
        // Firm-level folders are requested with matter id 0 and the firm root folder name.
        return ListAsync(0, FirmRootFolderName, Token);
    }

    /// <summary>
    /// One document folder's listing (its subfolders and documents), by the folder's id, from the folder's
    /// document content listing; null when the folder is not found.
    /// </summary>
    public async Task<DocumentFolderDataJson?> GetAsync(long FolderId, CancellationToken Token = default)
    {
        return await ApiClient.DocumentContent.ListDocumentFolderAsync(FolderId, Token).DefaultAwait();
    }

    /// <summary>
    /// The documents of one folder, by the folder's id, from the folder's document content listing;
    /// requested when the result is enumerated.
    /// </summary>
    public TaskResults<DocumentFileJson> ListMattersAsync(long FolderId, CancellationToken Token = default)
    {
        return new(async x => (await ApiClient.DocumentContent.ListDocumentFolderAsync(FolderId, x).DefaultAwait())?.Files);
    }

    /// <summary>
    /// Both matter and firm listings go through this one GET; a null folder is sent as an empty
    /// value.
    /// </summary>
    protected async override Task<ItemResponseJson<DocumentFolderDataJson>> ListInternalResponseAsync(long MatterId, string Folder, CancellationToken Token)
    {
        string Uri = ApiClient.Shard.ApiHost.AbsoluteUri(ApiPaths.DocumentFolderGetPath, [
            (ApiFields.MatterIdField, $"{MatterId}"),
            (ApiFields.FolderField, Folder ?? String.Empty),
        ]);

        System.Net.Http.IHttpRequestMessageBuilder Request = ApiClient.AuthenticatedBuilder
            .HttpGet()
            .Uri(Uri)
            ;

        ItemResponseJson<DocumentFolderDataJson> Retval = await AcceptItemResponseAsync<DocumentFolderDataJson>(ApiClient.DefaultSender, Request, Token)
            .DefaultAwait()
            ;

        return Retval;
    }
}
