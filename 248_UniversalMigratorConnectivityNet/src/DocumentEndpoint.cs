using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Connectivity.NetDocuments;

/// <summary>
/// Endpoint for single-document operations; every request is built from the client's authenticated
/// builder and addressed to a host on the application's shard.
/// </summary>
public class DocumentEndpoint : Endpoint
{
    public DocumentEndpoint(ApiClient Client)
        : base(Client)
    {
    }

    /// <summary>
    ///     Returns a link to where the provided <see cref="StandardAttributesJson" /> document can be viewed.
    /// </summary>
    /// <param name="Input">The instance of <see cref="StandardAttributesJson" /> to create a view link to.</param>
    public string GetViewUrl(StandardAttributesJson Input)
    {
        // A null input or missing id gives an empty string, not an exception.
        return GetViewUrl(Input?.Id, Input?.LatestVersionNumber);
    }

    /// <summary>
    ///     Returns a link to where the provided <see cref="NevBaseJson" /> document can be viewed.
    /// </summary>
    /// <param name="Input">The instance of <see cref="NevBaseJson" /> to create a view link to.</param>
    /// <param name="Version">The instance of <see cref="NevVersionJson" /> to create a view link to.</param>
    public string GetViewUrl(NevBaseJson Input, NevVersionJson? Version = default)
    {
        // With no version given, the link carries no version stamp and so opens the latest
        // version.
        return GetViewUrl(Input?.DocId, Version?.Number);
    }

    /// <summary>
    ///     Returns a link to where the provided document can be viewed.
    /// </summary>
    /// <param name="DocumentId">The Nev_DocId property of the document.</param>
    /// <param name="VersionNumber">The Nev_VersionNo property of version to display. If not specified, the latest version will be displayed.</param>
    public string GetViewUrl(string? DocumentId, long? VersionNumber = default)
    {
        // Stays empty when the id is blank, so callers get an empty string rather than null.
        var uri = string.Empty;

        if (DocumentId.IsNotBlank())
        {
            uri = ApiClient.Application.Shard.UserHost.AbsoluteUri(@$"/v1/ui/redir/{DocumentId}");

            if (VersionNumber != null)
            {
                // The version number goes in as a query string, e.g. version 3 appends
                // "?dtstmp=3".
                uri += $"?dtstmp={VersionNumber}";
            }
        }

        return uri;
    }

    /// <summary>
    ///     Deletes a document.
    /// </summary>
    /// <param name="Request">The request data.</param>
    /// <param name="Token">The cancellation token.</param>
    public async Task DeleteAsync(DocumentDeleteRequest Request, CancellationToken Token)
    {
        // Any method other than Destroy falls through to "purge".
        var deleteAction = Request.Method == DeleteMethod.Destroy ? "destroy" : "purge";
        var uriBuilder = ApiClient.Application.Shard.ApiHost.AbsoluteUri(@$"/v2/repositories/{Request.EnvId}",
            [("cmd", deleteAction)]);
        // The delete is sent to the repositories path with the document id, and the cmd query
        // picks the action.
        var builder = ApiClient.AuthenticatedBuilder.HttpDelete().Uri(uriBuilder);

        //We have no response to deserialize, so just exec and discard.
        await ApiClient.AcceptJsonAsync<ErrorJson>(ApiClient.DefaultSender, builder, Token)
            .DefaultAwait();
    }

    /// <summary>
    ///     Downloads the specified document or version.
    /// </summary>
    /// <param name="EnvId">The document to download.</param>
    /// <param name="Version">The instance of <see cref="NevVersionJson" /> to download.</param>
    /// <param name="Token">The cancellation token.</param>
    public async Task<TemporaryFile> DownloadAsync(string EnvId, NevVersionJson Version, CancellationToken Token = default)
    {
        TemporaryFile file = null;

        // A zero-size version is written as an empty local file without a network call, so callers
        // get a file in both cases.
        if (Version.Size == 0)
        {
            file = TemporaryFile.Create();
            File.WriteAllBytes(file.FullPath, []);
        }
        else
        {
            // Only non-empty versions are fetched from the service.
            file = await DownloadAsync(EnvId, Version.Number, Token).DefaultAwait();
        }

        return file;
    }

    /// <summary>
    ///     Downloads the specified document or version.
    /// </summary>
    /// <param name="EnvId">The document to download.</param>
    /// <param name="VersionId">The version of the document to download.</param>
    /// <param name="Token">The cancellation token.</param>
    public Task<TemporaryFile> DownloadAsync(string EnvId, long? VersionId = default, CancellationToken Token = default)
    {
        var request = new DocumentDownloadRequest { EnvId = EnvId, VersionId = VersionId };

        return DownloadAsync(request, Token);
    }

    /// <summary>
    ///     Downloads the specified document or version.
    /// </summary>
    /// <param name="Request">The request data.</param>
    /// <param name="Token">The cancellation token.</param>
    public async Task<TemporaryFile> DownloadAsync(DocumentDownloadRequest Request, CancellationToken Token = default)
    {
        // A null VersionId leaves "version=" with no value in the query.
        var uri = ApiClient.Application.Shard.ApiHost.AbsoluteUri(@$"/v2/download/{Request.EnvId}?version={Request.VersionId}");
        var builder = ApiClient.AuthenticatedBuilder.HttpGet().Uri(uri);
        // The response body is read into a temporary file only on success; the caller owns the
        // returned file.
        return await (await ApiClient.SendMessageAsync(ApiClient.DefaultSender, builder, Token).DefaultAwait())
            .ReadSuccessAsTemporaryFileAsync(Token).DefaultAwait();
    }

    /// <summary>
    ///     Gets the history for the specified document.
    /// </summary>
    /// <param name="Id">The Nev ID of the document.</param>
    /// <param name="Token">The cancellation token.</param>
    public async Task<ImmutableArray<DocumentHistoryJson>?> GetHistoryAsync(string? Id, CancellationToken Token = default)
    {
        // Stays null for a blank id or an empty response, which is different from an empty array.
        ImmutableArray<DocumentHistoryJson>? History = default;

        if (Id.IsNotBlank())
        {
            var uri = ApiClient.Application.Shard.ApiHost.AbsoluteUri(@$"/v2/objects/{Id}/jobhistory");
            // The job history is read with a POST, not a GET.
            var builder = ApiClient.AuthenticatedBuilder.HttpPost().Uri(uri);

            History = (await ApiClient.AcceptJsonAsync<DocumentHistoryResponseJson>(ApiClient.DefaultSender, builder, Token).DefaultAwait())
                ?.History;
        }

        return History;
    }

    /// <summary>
    ///     Adds a document to the specified location.
    /// </summary>
    /// <param name="Request">The request data.</param>
    /// <param name="Token">The cancellation token.</param>
    public Task<EntityResponseJson> AddAsync(DocumentAddRequest Request, CancellationToken Token = default)
    {
        return AddInternalAsync(Request, Token);
    }

    /// <inheritdoc cref="AddAsync(DocumentAddRequest,CancellationToken)" />
    protected Task<EntityResponseJson> AddInternalAsync(DocumentAddRequest Request, CancellationToken Token = default)
    {
        // Low is the fallback priority when the request gives none.
        var indexPriority = IndexPriority.Low;
        var indexPriorityCode = Request.IndexPriority.ToQueryStringValue(indexPriority);
        // Force filing is bypassed unless the request explicitly sets false.
        var bypassForceFiling = Request.BypassForceFiling ?? true;
        var attributes = Request.ProfileAttributes.Select(x => new
        {
            id = AttributeDefinitions.NormalizeIdLower(x.Key), value = x.Value,
        }).ToList();
        var attributesJson = ConfiguredJsonSerializers.Default.Serialize(attributes);
        // createVersion is always true, so the upload also creates a version.
        var uri = ApiClient.Application.Shard.UploadHost.AbsoluteUri(@$"/uploads",
        [
            ("sp", $"{indexPriorityCode}"), ("bypassForceFiling", $"{bypassForceFiling}"), ("createVersion", $"{true}"),
        ]);
        // Blank values are dropped before sending, so optional fields such as the version name
        // never go out empty.
        var fields = new Dictionary<string, string>
        {
            ["get_md1"] = "true",
            ["parentenvid"] = Request.ParentEnvId,
            ["files[0][name]"] = Request.File_Name,
            ["files[0][extension]"] = Request.File_Extension,
            ["files[0][version][Version_Number]"] = $"{Request.Version}",
            ["files[0][version][Version_Name]"] = Request.Version_Name,
            ["files[0][version][Version_Description]"] = Request.Version_Description,
            ["attributes"] = attributesJson,
        }.Where(x => x.Value.IsNotBlank()).ToDictionary(x => x.Key, x => x.Value);

        // Exactly one of the two attribute-matching flags is always sent.
        if (Request.ProfileAttributes_AllowPartial)
        {
            fields["attributes[AllowPartial]"] = "true";
        }
        else
        {
            fields["attributes[matchAttributesExactly]"] = "true";
        }

        var builder = ApiClient.AuthenticatedBuilder.HttpPost()
            .Uri(uri)
            .MultiPartContent(fields);

        // A null response is turned into an exception instead of being returned.
        return ApiClient.AcceptJsonAsync<EntityResponseJson>(ApiClient.DefaultSender, builder, Token).ThrowIfNullAsync();
    }

    /// <summary>
    ///     Updates the specified document.
    /// </summary>
    /// <param name="DocumentId">The NetDocuments document id to update.</param>
    /// <param name="Request">The request data.</param>
    /// <param name="Token">The cancellation token.</param>
    public Task UpdateAsync(string DocumentId, DocumentUpdateRequest Request, CancellationToken Token = default)
    {
        return UpdateInternalAsync(DocumentId, Request, Token);
    }

    /// <summary>
    /// Only parts that are present go into the payload; an empty request sends an empty JSON
    /// object.
    /// </summary>
    protected async Task UpdateInternalAsync(string DocumentId, DocumentUpdateRequest Request, CancellationToken Token = default)
    {
        Dictionary<string, object> payload = new();

        // Null attributes count as none, so no attributes key is added.
        var attributes = Request.ProfileAttributes.EmptyIfNull().Select(x => new
        {
            id = AttributeDefinitions.NormalizeIdLower(x.Key), value = x.Value,
        }).ToList();

        if (attributes.Any())
        {
            payload["attributes"] = attributes;
        }

        Dictionary<string, object> files = new();

        if (Request.File_Name.IsNotBlank())
        {
            files["name"] = Request.File_Name;
        }

        if (files.Any())
        {
            payload["files"] = files;
        }

        Dictionary<string, string> query = new();

        // Validation and AllowClosed are on unless set to false; when false the parameter is left
        // out rather than sent as false.
        if (Request.ProfileAttributes_Validate ?? true)
        {
            query["validate"] = "true";
        }

        if (Request.ProfileAttributes_AllowClosed ?? true)
        {
            query["AllowClosed"] = "true";
        }

        var uri = ApiClient.Application.Shard.UploadHost.AbsoluteUri(@$"/uploads/update/{DocumentId}", query);
        var builder = ApiClient.AuthenticatedBuilder.HttpPut()
            .Uri(uri)
            .JsonContent(payload);
        // The response body is not used; the call only has to succeed.
        await ApiClient.AcceptJsonAsync<object>(ApiClient.DefaultSender, builder, Token).DefaultAwait();
    }
}
